/*
 * Replaces icons on the rhombus reels by forcing new icon ids into given cells. Each cell gets
 * either a random icon for the current progressive-by-bet mode or a chosen drawable index. The
 * list overload draws a new random icon for each position, so cells can end up different, and an
 * empty list changes nothing.
 */
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons
{
    internal class Slot321StickyIconsReelReplacer
    {
        private readonly IRhombusReelEngine _reelEngine;
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;

        public Slot321StickyIconsReelReplacer(IRhombusReelEngine reelEngine, Slot321ProgressiveByBetUtils progressiveByBetUtils)
        {
            _reelEngine = reelEngine;
            _progressiveByBetUtils = progressiveByBetUtils;
        }

        public void ShowRandom(IList<Point> collectedIcons)
        {
            foreach (var position in collectedIcons)
            {
                ShowRandom(position);
            }
        }

        public void ShowRandom(Point position)
        {
            var iconDrawableIndex = GetRandomIcon();
            Show(position, iconDrawableIndex);
        }

        public void Show(Point position, int iconDrawableIndex)
        {
            // Passes X and then Y as the cell coordinates and overwrites whatever icon the engine
            // holds there.
            _reelEngine.ForceSetIconId(position.X, position.Y, iconDrawableIndex);
        }

        private int GetRandomIcon()
        {
            return _progressiveByBetUtils.GetRandomIconForCurrentMode();
        }
    }
}
