/*
 * Declares a re-spin counter view with a settable type and show, win, disabled and static states.
 * It also declares a provider that turns server counter info for a re-spin mode into a counters
 * model.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Counter;

public interface ISlot336ReSpinCounter
{
    string Type { get; set; }
    void Show();
    void Win();
    void SetCounter(int count);
    void Disable();
    void Static();
}

public interface ISlot336ReSpinCounterProvider
{
    Slot336ReSpinCountersModel Convert(List<Slot336ReSpinCounterInfo> dto, int reSpinModeId);
}
