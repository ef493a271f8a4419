/*
 * Clears the reel engines of the current re-spin mode by writing the empty icon into rows 0 and 1
 * of each reel. The response's mode id is mapped to a slot mode, and the switcher config gives
 * that mode's engine indexes. Each engine reel is then matched to a view-reel column and row, so a
 * cash icon there stays unless the previous response had free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.Configs;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin
{
    public class Slot336ReSpinReelStateController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly ISlot336SlotConfig _slotConfig;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;

        public Slot336ReSpinReelStateController(
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine,
            Slot336SwitcherConfig switcherConfig,
            ISlot336SlotConfig slotConfig,
            ISlot336MaasReSpinProvider reSpinProvider,
            ISlot336CashIconsConfig cashIconsConfig
        )
        {
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;

            _switcherConfig = switcherConfig;
            _slotConfig = slotConfig;
            _reSpinProvider = reSpinProvider;
            _cashIconsConfig = cashIconsConfig;
        }
        
        /// <summary>
        /// Relies on First(), so an empty engine-index list for the mode throws before anything is
        /// cleared.
        /// </summary>
        public void CleanReels()
        {
            var reSpinModeId = _reSpinProvider.GetReSpinSlotModeId(_responseProvider.Current.ReSpinModeId);
            var engineIndexes = _switcherConfig.GetModeEngineIndexes(reSpinModeId);
            var offsetValue = engineIndexes.First();
            var reelEngines = engineIndexes.Select(e => _multiReelEngine.ReelEngines[e]).ToList();
            foreach (var reelEngine in reelEngines)
            {
                for (var i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
                {
                    // An engine's absolute index is its list position plus the first index, and
                    // right-side engines shift the column by one engine's reel count. For example,
                    // with offset 3, position 1 gives index 4; if 4 is listed, reel 2 of a 5-reel
                    // engine reads column 7.
                    var reelIndex = _switcherConfig.RedReSpinRightEngineIndexes.Contains(reelEngines.IndexOf(reelEngine) + offsetValue) ? i + reelEngine.ReelConfig.ReelCount : i;
                    var lineIndex = reelEngines.IndexOf(reelEngine) % _slotConfig.LineCount;
                    var viewReels = _responseProvider.Current.ViewReels;
                    if (_cashIconsConfig.CashIconIds.Contains(viewReels[reelIndex][lineIndex]))
                    {
                        // A null previous response makes the lifted comparison false, so the cash
                        // icon is kept and the reel is skipped.
                        if (!(_responseProvider.Previous?.TotalFreeSpins > 0))
                        {
                            continue;
                        }
                    }
                    reelEngine.ForceSetIconId(i, 0, _slotConfig.EmptyIconId);
                    reelEngine.ForceSetIconId(i, 1, _slotConfig.EmptyIconId);
                }
            }
        }
    }
}
