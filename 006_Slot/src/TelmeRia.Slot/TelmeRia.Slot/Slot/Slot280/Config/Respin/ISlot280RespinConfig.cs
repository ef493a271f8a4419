/*
 * Holds integer re-spin settings: a reel count, a bonus game id, a wait duration and several
 * delays, in units the interface does not state.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.Respin
{
    internal interface ISlot280RespinConfig
    {
        int AllMineReelCount { get; }
        int AllMineAfterBonusWinWaitDuration { get; }
        int AllMineBonusGameId { get; }
        int RespinRetriggerDelay { get; }
        int RespinCounterUpdateDelay { get; }
        int RespinWinboxUpdateDelay { get; }
    }
}
