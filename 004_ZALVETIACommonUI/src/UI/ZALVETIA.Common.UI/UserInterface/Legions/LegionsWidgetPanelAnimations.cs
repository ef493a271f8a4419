/*
 * Flags that choose which widget panel parts animate. Each base value is a single bit, so the
 * values can be combined.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions
{
    [Flags]
    public enum LegionsWidgetPanelAnimations
    {
        None = 0,
        ProgressBar = 1 << 0,
        Timer = 1 << 1,
        MovingText = 1 << 2,
        /// <summary>
        /// ProgressBar is 1 and Timer is 2, so this value is 3; in the same way All is 1|2|4, which
        /// is 7.
        /// </summary>
        ProgressBarAndTimer = ProgressBar | Timer,
        ProgressBarAndMovingText = ProgressBar | MovingText,
        All = ProgressBar | Timer | MovingText
    }
}
