using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor
{
    /// <summary>
    /// The spin request's bet multiplier of a feature bet slot: the id and value of the feature bet the feature bet
    /// manager holds now.
    /// </summary>
    public class FeatureBetMultiplierDataProvider : IMultiplierDataProvider
    {
        private readonly IBetManagerProvider _betManagerProvider;

        public FeatureBetMultiplierDataProvider(IBetManagerProvider betManagerProvider)
        {
            _betManagerProvider = betManagerProvider;
        }

        public MultiplierData GetMultiplier()
        {
            var betManager = (FeatureBetFeatureManager)_betManagerProvider.BetManager;
            return new MultiplierData
            {
                betMultiplierId = betManager.GetBetMultiplierId(),
                betMultiplierValue = betManager.FeatureBetValue,
            };
        }
    }
}
