/*
 * Declares slot 336 re-spin mappings: a mode id from mode strings, a counter name and a slot mode
 * id from a mode id, a colour id from an icon index, and counter types from counter info for a
 * state.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;

public interface ISlot336MaasReSpinProvider
{
    int GetReSpinModeId(List<string> reSpinModes);
    
    string GetReSpinCounterName(int reSpinModeId);
    
    int GetColorIdByIconIndex(IconIndex icon);
    
    List<string> GetReSpinCounterTypes(List<Slot336ReSpinCounterInfo> counters, string counterState);
    
    int GetReSpinSlotModeId(int reSpinModeId);
}
