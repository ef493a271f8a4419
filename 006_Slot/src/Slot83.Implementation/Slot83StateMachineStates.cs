/*
 * Name of the respin recovery state, the same string the transitions use.
 */
namespace TelmeRia.Slot.Slot.Slot83
{
    public class Slot83StateMachineStates
    {
        public const string RespinRecovery = "RespinRecovery";
    }
}
