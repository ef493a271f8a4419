/*
 * Named values for progress items: -2 default, -1 unset, and steps 0 through 3.
 */
namespace TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator
{
    public class Slot321CashFallsConstants
    {
        public const int ProgressItemDefaultIndex = -2;
        public const int ProgressItemUnsetIndex = -1;
        public const int ProgressItemMinStepIndex = 0;
        public const int ProgressItemMaxStepIndex = 3;
    }
}
