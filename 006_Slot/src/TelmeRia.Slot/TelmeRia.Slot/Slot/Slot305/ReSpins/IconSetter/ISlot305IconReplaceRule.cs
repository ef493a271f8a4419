/*
 * Tells whether an icon id is replaceable and returns its replacement id.
 */
namespace TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter
{
    internal interface ISlot305IconReplaceRule
    {
        bool IsReplaceableIcon(int iconId);
        int GetReplacedIcon(int iconId);
    }
}
