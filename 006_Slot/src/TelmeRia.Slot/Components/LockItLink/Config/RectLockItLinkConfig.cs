using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Components.LockItLink.Config
{
    /// <summary>
    /// The settings of a rect lock-it-link game: the fake reels of its respin bonus game, the largest win and
    /// smallest bonus stack, and how long the overlay effects run (ms).
    /// </summary>
    public class RectLockItLinkConfig : IRectLockItLinkConfig
    {
        public IList<RectFakeReelItem> RespinBonusGameFakeReels { get; set; } = new List<RectFakeReelItem>();
        public Size MaxWinSize { get; set; }
        public Size MinBonusSize { get; set; }
        public int WinEffectOverlayDuration { get; set; }
        public int SynchronizeOverlayDuration { get; set; }
        public int WinBonusEffectOverlayDuration { get; set; }
    }
}
