using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot210.IdleIconsAnimation
{
    /// <summary>The idle animations of slot 210's icons: stopped on the icons of a win line, and reset.</summary>
    public interface IIdleIconsAnimator
    {
        void HideIdleAnimationForWinLine(IReadOnlyList<int> winIndexes);

        void ResetIcons();
    }
}
