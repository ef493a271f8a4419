/*
 * Builds the start-free-spins popup data from the current and previous spin responses. For a
 * retrigger it takes the current free-spin count. Otherwise it takes the previous response's
 * count, or 0 when there is no previous response. The total free spins and the mode id always come
 * from the current response, and the quantity comes from the calculator.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;

namespace TelmeRia.Slot.Slot.Slot322.FreeSpins
{
	public class Slot322StartFreeSpinsPopupDataProvider : IStartFreeSpinsPopupDataProvider
	{
		private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
		private readonly ICondition _isFreeSpinsReTrigger;
		private readonly IResponseProvider<SpinResponse> _responseProvider;

		public Slot322StartFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider, IFreeSpinQuantityCalculator freeSpinCalculator, IConditionProvider conditionProvider)
		{
			_responseProvider = responseProvider;
			_freeSpinCalculator = freeSpinCalculator;
			_isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
		}

		public StartFreeSpinsPopupDto GetPopupData()
		{
			var current = _responseProvider.Current;
			var previous = _responseProvider.Previous;

			var freeSpinQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();

			return new StartFreeSpinsPopupDto(
				_isFreeSpinsReTrigger.IsSatisfied() ? current.CurrentFreeSpins : previous?.CurrentFreeSpins ?? 0,
				current.TotalFreeSpins,
				freeSpinQuantity,
				current.freeSpinModeId);
		}
	}
}
