namespace TelmeRia.Slot.Slot.Slot340.StateMachine
{
    /// <summary>
    /// The states slot 340 adds to the game state machine (CollectFrenzyStateMachineBehavior), by the names
    /// workers are attached to.
    /// </summary>
    public static class Slot340MachineStates
    {
        public const string FrenzyIconsUpdate = nameof(FrenzyIconsUpdate);
    }
}
