/*
 * Respin and All Mine settings, written as expression-bodied getters with no setters, so these
 * values are fixed by this code.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.Respin
{
    internal class Slot280RespinConfig : ISlot280RespinConfig
    {
        public int AllMineReelCount => 5;
        public int AllMineAfterBonusWinWaitDuration => 1000;
        public int AllMineBonusGameId => 106;
        public int RespinRetriggerDelay => 1000;
        public int RespinCounterUpdateDelay => 1500;
        public int RespinWinboxUpdateDelay => 1500;
    }
}
