/*
 * Supplies multiplier data for spin requests from the current bet manager.
 */
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot61
{
    public class Slot61MultiplierDataProvider : IMultiplierDataProvider
    {
        private readonly IBetManagerProvider _betManagerProvider;

        public Slot61MultiplierDataProvider(IBetManagerProvider betManagerProvider)
        {
            _betManagerProvider = betManagerProvider;
        }

        public MultiplierData GetMultiplier()
        {
            // A new object is built on each call, so the id and value reflect the bet manager at
            // request time.
            return new MultiplierData
            {
                betMultiplierId = _betManagerProvider.BetManager.BetMultiplierId,
                betMultiplierValue = _betManagerProvider.BetManager.FeatureValue,
            };
        }
    }
}
