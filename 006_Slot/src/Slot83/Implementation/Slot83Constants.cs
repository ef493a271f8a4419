/*
 * Icon indexes and the animation names that Slot83IconModel collects for the cloning animation
 * icon.
 */
namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83Constants
    {
        public const int SCATTER_ICON_INDEX = 1;
        public const int REEL_SPECIFIC_INDEX = 2;
        public const int CLONING_ICON_INDEX = 3;
        public const int CLONING_MAN_ANIMATION_INDEX = 15;
        public static readonly int[] FLY_ITEM_INDEXES = {6, 7, 8};

        /// <summary>
        /// Each of these names is used twice: to collect the parallel action from the scene and as
        /// the key under which that action is stored on the cloning icon node.
        /// </summary>
        public const string TWINK_PATTERN = "twink";
        public const string DROP0_PATTERN = "drop_0";
        public const string DROP1_PATTERN = "drop_2";
        public const string FINAL_ANIM_PATTERN = "final_anim";
        public const string STATIC_PATTERN = "static_anim";
    }
}
