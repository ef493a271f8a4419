/*
 * Holds one condition name constant whose value matches its identifier.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Condition
{
    public static class JackpotPanelConditions
    {
        public const string CanBeFakeCounted = "CanBeFakeCounted";
    }
}
