/*
 * Builds the data for the start-free-spins popup from the current and previous spin responses and
 * the free-spin quantity calculator. On a retrigger the current spin count comes from the current
 * response. Otherwise it comes from the previous response, or is 0 when there is none. Total spins
 * and the mode id always come from the current response.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot313.FreeSpin
{
    public class Slot313StartFreeSpinsPopupDataProvider : IStartFreeSpinsPopupDataProvider
    {
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
        private readonly ICondition _isFreeSpinsReTrigger;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot313StartFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider,
            IFreeSpinQuantityCalculator freeSpinCalculator, IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _freeSpinCalculator = freeSpinCalculator;
            _isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        public StartFreeSpinsPopupDto GetPopupData()
        {
            SpinResponse currentResponse = _responseProvider.Current;
            SpinResponse previousResponse = _responseProvider.Previous;
            int freeSpinQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();

            return new StartFreeSpinsPopupDto(
                _isFreeSpinsReTrigger.IsSatisfied() ? currentResponse.CurrentFreeSpins : previousResponse?.CurrentFreeSpins ?? 0,
                currentResponse.TotalFreeSpins,
                freeSpinQuantity,
                currentResponse.freeSpinModeId
            );
        }
    }
}
