/*
 * Both values come from nameof, so each value is the constant's own name and changes if the
 * constant is renamed.
 */
namespace TelmeRia.Shared.Slot.WalkingIcons
{
    public static class WalkingIconsConstants
    {
        public const string IsWalkingIcons = nameof(IsWalkingIcons);
        public const string IsWalkingIconsStick = nameof(IsWalkingIconsStick);
    }
}
