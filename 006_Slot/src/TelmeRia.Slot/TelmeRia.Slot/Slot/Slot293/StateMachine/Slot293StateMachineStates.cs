/*
 * State name keys for a scatter mini game and a new re-spins pack.
 */
namespace TelmeRia.Slot.Slot.Slot293
{
    internal static class Slot293StateMachineStates
    {
        public const string ScatterMiniGame = nameof(ScatterMiniGame);
        public const string NewReSpinsPack = nameof(NewReSpinsPack);
    }
}
