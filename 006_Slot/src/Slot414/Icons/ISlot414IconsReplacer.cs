/*
 * Declares one synchronous call that sets the base-game icons, with the same shape as the Slot409
 * replacer.
 */
namespace TelmeRia.Slot.Slot.Slot414.Icons
{
    public interface ISlot414IconsReplacer
    {
        void SetBaseGameIcons();
    }
}
