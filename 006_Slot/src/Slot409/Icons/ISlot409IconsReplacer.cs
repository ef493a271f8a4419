/*
 * Declares one synchronous call that sets the base-game icons.
 */
namespace TelmeRia.Slot.Slot.Slot409.Icons
{
    public interface ISlot409IconsReplacer
    {
        void SetBaseGameIcons();
    }
}
