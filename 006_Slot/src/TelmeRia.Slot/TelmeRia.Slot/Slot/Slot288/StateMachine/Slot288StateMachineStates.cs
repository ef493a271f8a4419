/*
 * One state name key, ExpandIcons, whose value equals its identifier.
 */
namespace TelmeRia.Slot.Slot.Slot288.StateMachine
{
    public static class Slot288StateMachineStates
    {
        public const string ExpandIcons = nameof(ExpandIcons);
    }
}
