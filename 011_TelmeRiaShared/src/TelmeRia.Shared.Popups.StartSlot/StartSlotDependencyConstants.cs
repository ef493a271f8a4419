/*
 * Two string constants whose values equal their own names, the same strings nameof would give.
 */
namespace TelmeRia.Shared.Popups.StartSlot
{
    public static class StartSlotDependencyConstants
    {
        public const string CompositeStartSlotController = "CompositeStartSlotController";

        public const string DefaultStartSlotController = "DefaultStartSlotController";
    }
}
