namespace TelmeRia.Slot.Slot.Slot118
{
    /// <summary>The names of the states of slot 118's state machine that its components subscribe to.</summary>
    public static class StateNames
    {
        public const string SLOT_INIT_GAME = "InitGame";
        public const string SLOT_SWITCH_ENGINE_STATE = StateMachine.Slot118StateMachineStates.SwitchEngine;
    }

    /// <summary>The names of the common states that slot 118's switch of engines goes between.</summary>
    public static class Slot118CoreStateNames
    {
        public const string IDLE = "Idle";
        public const string FREE_SPIN_RECOVERY = "FreeSpinRecovery";
        public const string SWITCH_ENGINE = StateMachine.Slot118StateMachineStates.SwitchEngine;
    }
}
