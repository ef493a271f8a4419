using TelmeRia.Shared.Slot.Components.FallenIcons;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    /// <summary>
    /// A fallen icon of Slot245, whose prize is won multiplied.
    /// </summary>
    public interface ISlot245FallenIcon : IFallenIcon
    {
        int WinMultiplier { get; set; }
    }
}
