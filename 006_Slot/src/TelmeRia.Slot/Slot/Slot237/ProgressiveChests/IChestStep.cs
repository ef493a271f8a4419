using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot237.ProgressiveChests
{
    /// <summary>A step of a progressive chest of slot 237: the animations of its scene for that step.</summary>
    internal interface IChestStep
    {
        AbstractIntervalAction ActivateAction { get; }

        AbstractIntervalAction ResetAction { get; }

        AbstractIntervalAction UpdateAnimation { get; }

        AbstractIntervalAction WinAction { get; }
    }
}
