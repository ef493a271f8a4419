/*
 * Declares a slot 340 chip value lookup by icon id, with a jackpot flag that defaults to false.
 */
namespace TelmeRia.Slot.Slot.Slot340.CashIcons;

public interface ISlot340ChipsValueProvider
{
    long GetChipValue(int iconId, bool isJackpot = false);
}
