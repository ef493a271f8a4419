/*
 * Holds the Progress state name. nameof sets its value to Progress.
 */
namespace TelmeRia.Slot.Slot.Slot278.StateMachine
{
    public static class Slot278StateMachineStates
    {
        public const string Progress = nameof(Progress);
    }
}
