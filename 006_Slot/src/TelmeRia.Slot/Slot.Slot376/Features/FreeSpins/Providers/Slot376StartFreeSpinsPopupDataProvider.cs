/*
 * Assembles the data for the start free spins popup from the generic spin responses, the free spin
 * quantity calculator and the current free spin mode.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers
{
	public class Slot376StartFreeSpinsPopupDataProvider : IStartFreeSpinsPopupDataProvider
	{
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
		private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;

		public Slot376StartFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider, IFreeSpinQuantityCalculator freeSpinCalculator,
			ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider)
		{
			_responseProvider = responseProvider;
			_freeSpinCalculator = freeSpinCalculator;
			_freeSpinsInfoProvider = freeSpinsInfoProvider;
		}

		public StartFreeSpinsPopupDto GetPopupData()
		{
			var response = _responseProvider.Current;
			var previousResponse = _responseProvider.Previous;
			var modeId = _freeSpinsInfoProvider.GetCurrentMode().Id;
			var freeSpinsQuantity = _freeSpinCalculator.GetFreeSpinsQuantity();

			// With no previous response, the earlier free spin count is shown as 0. The mode id
			// reflects any retrigger mode, since GetCurrentMode prefers it.
			return new StartFreeSpinsPopupDto(previousResponse?.CurrentFreeSpins ?? 0, response.TotalFreeSpins,
				freeSpinsQuantity, modeId);
		}
	}
}
