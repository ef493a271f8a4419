/*
 * State name keys for the state machine, each equal to its identifier through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot280.StateMachine
{
    internal static class Slot280StateMachineStates
    {
        public const string FreeSpinsRetrigger = nameof(FreeSpinsRetrigger);
        public const string GoodFortune = nameof(GoodFortune);
    }
}
