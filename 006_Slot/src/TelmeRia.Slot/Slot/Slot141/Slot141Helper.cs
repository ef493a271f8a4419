namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>
    /// Slot 141's free spin modes: mode 1 is the walking wild mini game, on which slot 141's slot switcher and engine
    /// detector switch to the walking wild engines.
    /// </summary>
    internal static class Slot141Helper
    {
        private const int WalkingWildFreeSpinModeId = 1;

        public static bool IsWalkingWildMinigame(int freeSpinModeId) => freeSpinModeId == WalkingWildFreeSpinModeId;
    }
}
