/*
 * Builds the five named jackpot entries for this slot and wraps each one in a progressive-state
 * data provider. GetItems yields them lazily in order from Mini to MegaSuper. Each provider shares
 * the same event aggregator, spin response source and feature manager, and gets the spin response
 * held in the start-game response at creation time, so that response must be present when the
 * items are enumerated.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot326.Jackpot
{
    public class Slot326JackpotDataProviderComponent : JackpotDataProviderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly IConditionProvider _conditionProvider;

        public Slot326JackpotDataProviderComponent(IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager betManager,
            IConditionProvider conditionProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            // Ids 11 to 15 pair with the jackpot names in ascending order; CreateItem comes from
            // the base class.
            yield return CreateItemDataProvider(CreateItem(11, NamedJackpot.Mini));
            yield return CreateItemDataProvider(CreateItem(12, NamedJackpot.Minor));
            yield return CreateItemDataProvider(CreateItem(13, NamedJackpot.Major));
            yield return CreateItemDataProvider(CreateItem(14, NamedJackpot.Super));
            yield return CreateItemDataProvider(CreateItem(15, NamedJackpot.MegaSuper));
        }

        /// <summary>
        /// Both conditions are looked up by name on every call, once per item, and the last string
        /// is handed to the provider as it stands.
        /// </summary>
        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
            => new ProgressiveStateJackpotDataProvider(
                item,
                _eventAggregator,
                _responseProvider,
                _startGameResponseProvider.Response.SpinResponse,
                _betManager,
                _conditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"),
                _conditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin"),
                "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE");
    }
}
