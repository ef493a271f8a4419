/*
 * Builds the data for the free-spins start popup. Counts come from the previous and current spin
 * responses and the free-spin quantity calculator, and the super flag comes from a named condition
 * looked up once.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Data
{
    public class Slot278FreeSpinsStartDataProvider
    {
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isSuperFreeSpins;

        public Slot278FreeSpinsStartDataProvider(IConditionProvider conditionProvider,
            IFreeSpinQuantityCalculator freeSpinCalculator,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _freeSpinCalculator = freeSpinCalculator;
            _responseProvider = responseProvider;
            _isSuperFreeSpins = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        public Slot278StartFreeSpinsDto GetData()
        {
            // The calculator's quantity becomes the popup's current free-spins count.
            var lastRedeem = _freeSpinCalculator.GetFreeSpinsQuantity();
            // With no previous response, the previous count is 0. Total count and mode come from
            // the current response, which must not be null.
            return new Slot278StartFreeSpinsDto(_responseProvider.Previous?.CurrentFreeSpins ?? 0,
                _responseProvider.Current.TotalFreeSpins,
                lastRedeem,
                _responseProvider.Current.freeSpinModeId,
                _isSuperFreeSpins.IsSatisfied());
        }
    }
}
