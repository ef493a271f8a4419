/*
 * String names for the respin and respin recovery states.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine
{
    public static class FreeFallStateMachineStates
    {
        public const string Respin = "Respin";
        public const string RespinRecovery = "RespinRecovery";
    }
}
