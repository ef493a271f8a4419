using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    /// <summary>
    /// Slot 199's background: the common custom background ("background": default, fs, respin), as slot 238's derives
    /// from it; nothing calls a member of its own.
    /// </summary>
    internal class Slot199CustomBackgroundComponent : CustomBackgroundComponent
    {
    }
}
