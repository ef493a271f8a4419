/*
 * Lists the state names posted to the character's state machine. Array entries are alternatives,
 * of which callers pick one. Format strings take a number in {0}. AnimationTriggerBananaFall and
 * AnimationWinLines hold the same two names, so both reactions use the same states.
 */
namespace TelmeRia.Slot.Slot.Slot321.Character
{
    public static class Slot321CharacterStates
    {
        public static readonly string[] AnimationIdle = { "idle_anim_1", "idle_anim_2" };
        public static readonly string[] AnimationWinLines = { "win_1", "win_2" };
        public static readonly string AnimationTriggerFreeSpins = "fs_0";
        public static readonly string[] AnimationTriggerBananaFall = { "win_1", "win_2" };
        public static readonly string AnimationAnticipatorStart = "anim_0";
        public static readonly string AnimationAnticipatorLoop = "win_0";
        public static readonly string AnimationAnticipatorStop = "anim_1";
        
        public static readonly string AnimationWheelStart = "wheel_start";
        public static readonly string AnimationWheelCatchFormat = "catch_x{0}";
        
        public static readonly string AnimationMultiplierShootStartFormat = "shot_x{0}_start";
        public static readonly string AnimationMultiplierEndFormat = "end_x{0}";
    }
}
