using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot190;

namespace TelmeRia.Slot.Slot.Slot204.Icon
{
    /// <summary>
    /// Slot 204's dimmed icons: while its respins hold sticky icons (not all the cells), the icons of the regular
    /// slot that do not stick (the given ids) show dimmed, and go back to default when the respins end; Slot190's
    /// dimming, on slot 204's icons.
    /// </summary>
    internal class Slot204DimmedIconsComponent : Slot190DimmedIconsComponent
    {
        public Slot204DimmedIconsComponent(IList<int> iconIds) : base(iconIds)
        {
        }
    }
}
