using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot108
{
    /// <summary>The icon that a burning wild shows in a win: its burnt one (Slot108Constants.SubstituteIconIds).</summary>
    class Slot108SubstituteIconIdManager : SlotComponent
    {
        public int GetIconId(int iconId)
        {
            return Slot108Constants.SubstituteIconIds.TryGetValue(iconId, out var substituteId) ? substituteId : iconId;
        }
    }
}
