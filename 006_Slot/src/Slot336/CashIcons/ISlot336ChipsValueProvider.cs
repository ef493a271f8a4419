/*
 * Declares a chip value lookup by icon id and board Point, where the value-collection and jackpot
 * flags default to false, plus a conversion of a double value.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.CashIcons;

public interface ISlot336ChipsValueProvider
{
    long GetChipValue(int iconId, Point position, bool isValueCollection = false, bool isJackpot = false);
    double GetChipValueCurrentUpgradeWithBet(double value);
}
