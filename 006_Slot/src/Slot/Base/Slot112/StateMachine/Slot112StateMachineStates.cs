/*
 * The state key for silent respin; nameof makes its value "SilentRespin".
 */
namespace TelmeRia.Slot.Slot.Slot112.StateMachine
{
    public class Slot112StateMachineStates
    {
        public const string SilentRespin = nameof(SilentRespin);
    }
}
