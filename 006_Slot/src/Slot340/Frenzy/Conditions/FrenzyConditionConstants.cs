/*
 * Condition key names for frenzy checks, each equal to its constant name through nameof, so
 * renaming a constant changes its key.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Conditions;

public static class FrenzyConditionConstants
{
    public const string IsFrenzyStart = nameof(IsFrenzyStart);
    public const string IsFrenzyEnd = nameof(IsFrenzyEnd);
    public const string IsFrenzy = nameof(IsFrenzy);
    public const string IsFrenzyRecovery = nameof(IsFrenzyRecovery);
    public const string IsAnyFrenzyMode = nameof(IsAnyFrenzyMode);
}
