/*
 * Internal state names WildWinLine and ExtraWinLine, each set by nameof to its own name.
 */
namespace TelmeRia.Slot.Slot.Slot275.StateMachine
{
    internal static class Slot275StateMachineStates
    {
        public const string WildWinLine = nameof(WildWinLine);
        public const string ExtraWinLine = nameof(ExtraWinLine);
    }
}
