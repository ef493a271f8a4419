/*
 * Key constants whose string values match their own names.
 */
namespace TelmeRia.Slot.Slot.VellaTix
{
    public static class VellaTixSharedTags
    {
        public const string FreeSpinWheelPlay = "FreeSpinWheelPlay";
        public const string FreeSpinWheelLevel = "FreeSpinWheelLevel";
        public const string NextRoute = "NextRoute";
    }
}
