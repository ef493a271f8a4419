/*
 * Slot 343 condition key, equal to its constant name through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot343.Conditions;

public static class Slot343ConditionConstants
{
    public const string SlotInBaseGame = nameof(SlotInBaseGame);
}
