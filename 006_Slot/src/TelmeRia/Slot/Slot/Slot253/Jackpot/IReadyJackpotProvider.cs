namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    /// <summary>The jackpot of slot 253 that the current response makes ready to win (a negative id when none is).</summary>
    public interface IReadyJackpotProvider
    {
        int GetReadyJackpotId();
    }
}
