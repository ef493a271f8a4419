/*
 * Adds settable Slot367 respin counter settings to the free spins indicator config: show states
 * for respins and for free spins plus respins, a text id and container ids.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;

namespace TelmeRia.Slot.Slot.Slot367.Counter
{
    public interface ICustomRespinCounterConfig : ICustomFreeSpinsIndicatorConfig
    {
        string CounterRsShowState { get; set; }

        string CounterFsAndRsShowState { get; set; }

        string ReSpinCounterTxtId { get; set; }

        string CounterResetAnimContainerId { get; set; }

        string FreeSpinAndRespinContainerId { get; set; }
    }
}
