/*
 * State names for the Slot270 game state machine. Because they use nameof, each string equals its
 * constant's name.
 */
namespace TelmeRia.Slot.Slot.Slot270.StateMachine
{
    public static class Slot270GameStateMachineStates
    {
        public const string Explosion = nameof(Explosion);
        public const string DeleteWilds = nameof(DeleteWilds);
        public const string StickIcons = nameof(StickIcons);
    }
}
