/*
 * Holds settable string ids for a counter: its container, its text node, its sound, and four state
 * names for animate, show, static and hide.
 */
namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    public interface ICustomFreeSpinsIndicatorConfig
    {
        string CounterContainerId { get; set; }

        string CounterTxtId { get; set; }

        string CounterAnimState { get; set; }

        string CounterShowState { get; set; }

        string CounterStaticState { get; set; }

        string CounterHideState { get; set; }

        string CounterSoundId { get; set; }
    }
}
