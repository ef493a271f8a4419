/*
 * Post-processes the converted start-game response so the opening reels fit the round being
 * resumed. If the respin detector reports an active respin for the start spin, every cell not in
 * the respin keep-list becomes the empty icon. Otherwise, each cell in the substitute list is
 * swapped for a random substituting icon. Both paths walk every cell of InitialReels and change it
 * in place.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot178
{
    internal class Slot178StartGameResponseProvider : StartGameResponseProvider
    {
        private readonly int _emptyIcon;

        private readonly IList<int> _iconsForSubstitute;
        private readonly IList<int> _reSpinIconsForSubstitute;

        private readonly IList<int> _substitutingIcons;

        private readonly IActivityReSpinDetector _reSpinDetector;

        public Slot178StartGameResponseProvider(
            int emptyIcon,
            IList<int> iconsForSubstitute,
            IList<int> reSpinIconsForSubstitute,
            IList<int> substitutingIcons,
            IActivityReSpinDetector reSpinDetector)
        {
            _emptyIcon = emptyIcon;
            _iconsForSubstitute = iconsForSubstitute;
            _reSpinIconsForSubstitute = reSpinIconsForSubstitute;
            _substitutingIcons = substitutingIcons;
            _reSpinDetector = reSpinDetector;
        }

        public override StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
        {
            var startView = base.ConvertObject(gameResponse);
            var viewReels = startView.SpinResponse;

            // No view reels or previous response are passed, so the decision rests on the start
            // spin alone.
            if (_reSpinDetector.IsActive(null, viewReels, null))
            {
                DoReplaceIcons(startView.InitialReels, ChangeIconsToEmpty);
            }
            else
            {
                DoReplaceIcons(startView.InitialReels, ChangeIconsToRandom);
            }

            return startView;
        }

        private void DoReplaceIcons(
            List<List<int>> startViewReels,
            Action<List<List<int>>, int, int> replace)
        {
            // The line count is read from the first reel, so all reels are expected to be that
            // tall and at least one reel must exist.
            var linesCount = startViewReels[0].Count;

            var reelsCount = startViewReels.Count;
            for (var reel = 0; reel < reelsCount; reel++)
            {
                for (var line = 0; line < linesCount; line++)
                {
                    replace(startViewReels, reel, line);
                }
            }
        }

        /// <summary>
        /// With the factory's lists, any icon from 13..31 becomes a random pick from 8..12, and
        /// other icons stay.
        /// </summary>
        private void ChangeIconsToRandom(List<List<int>> startViewReels, int reel, int line)
        {
            if (_iconsForSubstitute.Contains(startViewReels[reel][line]))
            {
                startViewReels[reel][line] = _substitutingIcons.RandomElement();
            }
        }

        /// <summary>
        /// With the factory's lists, cash icons 13..27 stay and every other cell, such as 5,
        /// becomes 28.
        /// </summary>
        private void ChangeIconsToEmpty(List<List<int>> startViewReels, int reel, int line)
        {
            if (!_reSpinIconsForSubstitute.Contains(startViewReels[reel][line]))
            {
                startViewReels[reel][line] = _emptyIcon;
            }
        }
    }
}
