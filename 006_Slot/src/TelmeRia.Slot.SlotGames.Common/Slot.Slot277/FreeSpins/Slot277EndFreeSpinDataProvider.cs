/*
 * Builds the end-of-free-spins popup data from the latest spin response. Counts and mode come from
 * the current response, unless its mode already equals the configured default mode.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277EndFreeSpinDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;

        public Slot277EndFreeSpinDataProvider(IResponseProvider<SpinResponse> responseProvider,
            Slot277FreeSpinsConfig freeSpinsConfig)
        {
            _responseProvider = responseProvider;
            _freeSpinsConfig = freeSpinsConfig;
        }
        
        public EndFreeSpinsPopupDto GetPopupData()
        {
            var spinResponse = _responseProvider.Current;

            // When the current response reports the default mode, the popup reads the previous
            // response instead, so it shows that response's amount, total and mode id.
            if (spinResponse.freeSpinModeId == _freeSpinsConfig.DefaultFreeSpinModeId)
                spinResponse = _responseProvider.Previous;

            return new EndFreeSpinsPopupDto(spinResponse.FreeSpinsAmount, spinResponse.TotalFreeSpins,
                spinResponse.freeSpinModeId);
        }
    }
}
