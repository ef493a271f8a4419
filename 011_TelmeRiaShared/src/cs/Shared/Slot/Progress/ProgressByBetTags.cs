/*
 * Holds the ActiveProgression tag string as a compile-time constant.
 */
namespace TelmeRia.Shared.Slot.Progress
{
    public class ProgressByBetTags
    {
        public const string ActiveProgression = "ActiveProgression";
    }
}
