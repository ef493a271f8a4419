/*
 * Exposes the settable Slot366 respin modes list and the current respin mode.
 */
using System.Collections.Generic;

using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins
{
    public interface ISlot366RespinsInfoProvider
    {
        Slot366RespinData GetCurrentMode();

        List<Slot366RespinData> RespinModes { get; set; }
    }
}
