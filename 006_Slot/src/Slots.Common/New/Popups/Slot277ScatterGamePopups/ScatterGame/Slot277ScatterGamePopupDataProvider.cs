/*
 * Builds the DTO used by the scatter popups and their workers. It matches the current spin
 * response's freeSpinModeId against both the regular and the super free spins configs. Each
 * property gets the first config entry whose FreeSpinsType equals the mode id, and when no entry
 * matches, FirstOrDefault leaves that property at its default value.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.SuperFreeSpins;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers;
using System.Linq;
namespace TelmeRia.Slot.Slot.Slot277.ScatterGame
{
    public class Slot277ScatterGamePopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot277FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot277SuperFreeSpinsConfig _superFreeSpinsConfig;

        public Slot277ScatterGamePopupDataProvider(
            IResponseProvider<SpinResponse> responseProvider,
            Slot277FreeSpinsConfig freeSpinsConfig,
            Slot277SuperFreeSpinsConfig superFreeSpinsConfig)
        {
            _responseProvider = responseProvider;
            _freeSpinsConfig = freeSpinsConfig;
            _superFreeSpinsConfig = superFreeSpinsConfig;
        }

        public Slot277ScatterGamePopupDto GetData()
        {
            int freeSpinsModeId = _responseProvider.Current.freeSpinModeId;
            // Both lookups use the same mode id. A mode that exists in only one config fills one
            // property and leaves the other at its default.
            return new Slot277ScatterGamePopupDto
            {
                FreeSpinType = _freeSpinsConfig.FreeSpinsTypes.FirstOrDefault(t => t.FreeSpinsType == freeSpinsModeId),
                SuperFreeSpinType = _superFreeSpinsConfig.SuperFreeSpinTypes.FirstOrDefault(t => t.FreeSpinsType == freeSpinsModeId)
            };
        }
    }

    public class Slot277ScatterGamePopupDto
    {
        public Slot277FreeSpinsType FreeSpinType { get; set; }
        public Slot277SuperFreeSpinsType SuperFreeSpinType { get; set; }
    }
}
