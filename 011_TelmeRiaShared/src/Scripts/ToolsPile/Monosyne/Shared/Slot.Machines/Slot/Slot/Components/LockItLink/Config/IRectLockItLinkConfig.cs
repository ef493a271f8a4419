/*
 * Extends the lock-it-link config with rectangle settings: fake reel items for the respin bonus
 * game, a maximum win size, a minimum bonus size, and a bonus overlay duration.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Components.LockItLink.Config
{
    public interface IRectLockItLinkConfig : ILockItLinkConfig
    {
        IList<RectFakeReelItem> RespinBonusGameFakeReels { get; set; }
        Size MaxWinSize { get; set; }
        Size MinBonusSize { get; set; }
        int WinBonusEffectOverlayDuration { get; set; }
    }
}
