/*
 * Collects the game features of the bet-step kind into AvailableBets. The rest of its setup goes
 * to the GameFeatureManager base through the constructor.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using TelmeRia.Shared.Slot;

namespace TelmeRia.Shared.Managers
{
    public class BetManager : GameFeatureManager
    {
        public BetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator, int lineStep = 1) : base(slotIdStorage, gameSession, eventAggregator, lineStep)
        {

        }

        protected override void AddGameFeatures(GameFeatureModel feature)
        {
            // Features of any other type are dropped here.
            if (feature.Type == GameFeatureType.BetStep)
            {
                AvailableBets.Add(feature);
            }

        }
    }
}
