/*
 * Names of the two extra states that the state machine behavior registers.
 */
namespace TelmeRia.Slot.Slot.Slot118.StateMachine
{
    public class Slot118StateMachineStates
    {
        public const string SwitchEngine = "SwitchEngine";
        public const string CompleteMiniSlots = "CompleteMiniSlots";
    }
}
