/*
 * Names of this slot's extra game state machine states; each string equals its constant name.
 */
namespace TelmeRia.Slot.Slot.Slot348
{
    public class Slot348GameStateMachineStates
    {
        public const string StickFrames = "StickFrames";

        public const string AnimateWanderingWild = "AnimateWanderingWild";

        public const string StickWalkingIcons = "StickWalkingIcons";
    }
}
