/*
 * Writes icon ids straight onto the reel engine from Slot369ReSpinConfig. It uses either the
 * initial set or the reel set chosen by the fake reel combination, and then calls
 * ResetAndStayHiden on Slot369HideIconsController.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;

namespace TelmeRia.Slot.Slot.Slot369.Features.Bonus.Respin.Icons
{
    public class Slot369ReSpinReelsIconsController
    {
        private readonly Slot369HideIconsController _iconsController;
        private readonly BarnBonus.Data.Slot369FakeReelDataProvider _dataProvider;
        private readonly Slot369ReSpinConfig _respinConfig;
        private readonly IReelEngine _reelEngine;

        public Slot369ReSpinReelsIconsController(
            Slot369HideIconsController iconsController,
            BarnBonus.Data.Slot369FakeReelDataProvider dataProvider,
            Slot369ReSpinConfig respinConfig,
            IReelEngine reelEngine)
        {
            _iconsController = iconsController;
            _dataProvider = dataProvider;
            _respinConfig = respinConfig;
            _reelEngine = reelEngine;
        }

        public void ReplaceWithInitialReels()
        {
            var initialSet = _respinConfig.InitialSet;
            SetReelSet(initialSet);
        }

        public void ReplaceAllIcons()
        {
            int combination = _dataProvider.GetCombination();
            // The combination is used directly as an index into ReelSets, so it must be a valid
            // index there.
            var reelSet = _respinConfig.ReelSets[combination];
            SetReelSet(reelSet);
        }

        public void HideAllIcons()
        {
            _iconsController.HideAllIcons();
        }

        /// <summary>
        /// The outer list is the reels and each inner list is the icons of one reel. ForceSetIconId
        /// takes the icon index before the reel index: for [[1,2],[3,4]], icon 1 of reel 1 is set
        /// to 4. Reels may have different lengths, and each reel sets only as many icons as its
        /// list holds.
        /// </summary>
        private void SetReelSet(System.Collections.Generic.List<System.Collections.Generic.List<int>> reelSet)
        {
            for (int reelIndex = 0; reelIndex < reelSet.Count; reelIndex++)
            {
                for (int iconIndex = 0; iconIndex < reelSet[reelIndex].Count; iconIndex++)
                {
                    _reelEngine.ForceSetIconId(iconIndex, reelIndex, reelSet[reelIndex][iconIndex]);
                }
            }

            _iconsController.ResetAndStayHiden();
        }
    }
}
