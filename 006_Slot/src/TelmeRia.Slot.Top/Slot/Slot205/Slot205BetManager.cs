/*
 * Bet manager for slot 205 that keeps the start-game response and, when fixing the feature, lowers
 * the feature index unless the "IsFreeSpins" condition holds for that response. PostConstruction
 * has to run before FixFeature, because FixFeature reads the stored response.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205BetManager : StaticLinesBetManager
    {
        private readonly ICondition<SpinResponse> _condition;
        private StartGameResponse _startConfig;

        public Slot205BetManager(
            ICurrentSlotIdStorage slotIdStorage,
            IGameSession gameSession,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
            // The condition is looked up by name, so it must match the name used at registration.
            _condition = conditionProvider.GetGenericCondition<SpinResponse>("IsFreeSpins");
        }

        public override void PostConstruction(StartGameResponse startConfig)
        {
            _startConfig = startConfig;
            base.PostConstruction(startConfig);
        }

        public override void FixFeature()
        {
            // The condition checks the start response kept at construction, not the latest spin.
            if (!_condition.IsSatisfied(_startConfig.SpinResponse))
            {
                DecreaseFeatureIndex();
            }
        }
    }
}
