/*
 * Chooses the reel engine index for the current spin. Outside free spins it always returns 0.
 * During free spins it takes the active game zone of engine 0 from the current spin response and
 * maps it through the free-spins config's index table. The "IsFreeSpins" condition is fetched once
 * in the constructor and checked again on every call.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot283.IconRemover
{
    public class Slot283EngineIndexDataProvider : ISlot283EngineIndexDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot273FreeSpinsConfig _freeSpinConfig;
        private readonly ICondition _isInFreeSpins;

        public Slot283EngineIndexDataProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot273FreeSpinsConfig freeSpinConfig,
            IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _freeSpinConfig = freeSpinConfig;
            _isInFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public int GetEngineIndex()
        {
            if (_isInFreeSpins.IsSatisfied())
            {
                // This zone number is a key into FreeSpinsIndexMapping, so it must be present in
                // that mapping.
                var engineIndex = _responseProvider.Current.GetActiveGameZone(0);
                return _freeSpinConfig.FreeSpinsIndexMapping[engineIndex];
            }

            return 0;
        }
    }
}
