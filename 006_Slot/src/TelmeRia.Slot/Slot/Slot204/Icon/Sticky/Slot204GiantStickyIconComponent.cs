using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;

namespace TelmeRia.Slot.Slot.Slot204.Icon.Sticky
{
    /// <summary>
    /// Slot 204's giant sticky icon: when the giant reel (Slot204Constants.GiantReelBounds, engine
    /// Slot204Constants.GiantReelEngineIndex) shows a giant moon or jackpot icon while respins go on, the icon sticks
    /// over the giant reel until the respins end.
    /// </summary>
    internal class Slot204GiantStickyIconComponent : Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>
    {
        public Slot204GiantStickyIconComponent(IEnumerable<int> giantStickyIconIds)
            : base(giantStickyIconIds, Slot204Constants.GiantReelEngineIndex)
        {
        }

        protected override IEnumerable<IconIndex> GetStickyIcons(SpinResponse response)
        {
            var bounds = Slot204Constants.GiantReelBounds;
            var reels = response.ViewReels;
            if (reels == null || reels.Count <= bounds.X || reels[(int)bounds.X].Count <= bounds.Y)
            {
                yield break;
            }

            var iconId = reels[(int)bounds.X][(int)bounds.Y];
            if (IsStickyIcon(iconId))
            {
                yield return new IconIndex(0, 0, iconId);
            }
        }
    }
}
