namespace TelmeRia.Slot.Slot.Slot340.Frenzy
{
    /// <summary>
    /// The states the frenzy adds to the game state machine (CoreFrenzyStateMachineBehavior), by the names
    /// workers and controllers are attached to.
    /// </summary>
    public static class FrenzyMachineStates
    {
        public const string FrenzyBeforeMakeRequest = nameof(FrenzyBeforeMakeRequest);
    }
}
