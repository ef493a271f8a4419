/*
 * Lowercase state names for the items of the cash-falls indicator. The two patterns take one
 * format argument, so string.Format(StepPattern, 3) yields "step_3".
 */
namespace TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator
{
    /// <summary>
    /// Cash falls indicator item fsm states.
    /// </summary>
    public static class Slot321CashFallsProgressItemStates
    {
        public const string Appear = "appear";
        public const string Disappear = "disappear";
        public const string Default = "default";

        public const string StepPattern = "step_{0}";
        public const string StaticPattern = "static_{0}";
    }
}
