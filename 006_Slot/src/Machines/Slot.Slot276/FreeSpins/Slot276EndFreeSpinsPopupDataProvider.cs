/*
 * Builds the free-spins end popup data from the current spin response. The response's
 * FreeSpinsAmount and freeSpinModeId go straight into the DTO, while the count in the middle comes
 * from Slot276EndFreeSpinsDataProvider, which reads the first progressive state.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    public class Slot276EndFreeSpinsPopupDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly Slot276EndFreeSpinsDataProvider _freeSpinsDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot276EndFreeSpinsPopupDataProvider(Slot276EndFreeSpinsDataProvider freeSpinsDataProvider,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _freeSpinsDataProvider = freeSpinsDataProvider;
            _responseProvider = responseProvider;
        }

        public EndFreeSpinsPopupDto GetPopupData()
        {
            var response = _responseProvider.Current;
            var freeSpinsCount = _freeSpinsDataProvider.GetFreeSpinsCount();
            return new EndFreeSpinsPopupDto(response.FreeSpinsAmount, freeSpinsCount, response.freeSpinModeId);
        }
    }
}
