/*
 * Converts a spin response, then applies sticky-icon state held in the shared helper. Positions
 * remembered from the previous response are overwritten with random free-spin substitute icons and
 * then cleared. After that, the new response's sticky indexes are stored, but only while free
 * spins remain.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Interfaces;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Monosyne.Ext.Utils;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170SpinResponseProvider : SpinResponseProvider
    {
        private readonly IStickyIconHelper _stickyIconHelper;

        public Slot170SpinResponseProvider(IStickyIconHelper stickyIconHelper) : base()
        {
            _stickyIconHelper = stickyIconHelper;
        }

        public override SpinResponse ConvertObject(SpinGameResponse obj)
        {
            SpinResponse response = base.ConvertObject(obj);
            ICollection<int> stickedIcons = _stickyIconHelper.GetStickedIcons();
            if (stickedIcons.Any())
            {
                foreach (var index in stickedIcons)
                {
                    // Indexes are flat and split by the reel count. With 5 reels, index 7 gives
                    // reel 7 % 5 = 2 and row 7 / 5 = 1.
                    int reelIndex = index % response.ViewReels.Count;
                    int rowIndex = index / response.ViewReels.Count;
                    response.ViewReels[reelIndex][rowIndex] = Slot170Constants.IconsForSubstituteOnFreeSpins.RandomElement();
                }
                // Clearing after substitution means each remembered position is replaced on only
                // one response.
                _stickyIconHelper.ResetStickedIcons();
            }
            // Sticky positions are recorded only when the response carries free spins, so they
            // carry over into the next free spin.
            if (response.FreeSpins.Count != 0)
            {
                response.StickyIndexes.ForEach(i => _stickyIconHelper.SetStickyIcon(i));
            }

            return response;
        }
    }
}
