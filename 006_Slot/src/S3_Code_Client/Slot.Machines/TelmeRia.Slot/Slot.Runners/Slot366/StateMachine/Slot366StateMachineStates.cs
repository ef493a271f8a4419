/*
 * Holds the name of the extra collect state added to the Slot366 machine.
 */
namespace TelmeRia.Slot.Slot.Slot366.StateMachine
{
    public class Slot366StateMachineStates
    {
        public const string ScatIconCollectAll = nameof(ScatIconCollectAll);
    }
}
