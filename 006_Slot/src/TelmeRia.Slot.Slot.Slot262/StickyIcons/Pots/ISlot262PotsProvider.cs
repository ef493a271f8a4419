/*
 * Classifies icon ids as pot or jackpot icons and maps an icon id to a pot name, a jackpot name or
 * a file name.
 */
namespace TelmeRia.Slot.Slot.Slot262.StickyIcons.Pots
{
    internal interface ISlot262PotsProvider
    {
        bool IsPotIcon(int iconId);
        bool IsJackpotIcon(int iconId);
        bool IsPotOrJackpotIcon(int iconId);
        string GetPotName(int iconId);
        string GetJackpotName(int iconId);
        string GetPotOrJackpotFileName(int iconId);
    }
}
