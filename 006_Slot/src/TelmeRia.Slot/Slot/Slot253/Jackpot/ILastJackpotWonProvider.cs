namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    /// <summary>The last jackpot won (id and amount) until it is cleared.</summary>
    public interface ILastJackpotWonProvider
    {
        int Id { get; }
        bool Exist { get; }
        long WinAmount { get; }
        void SetJackpot(int id, long amount);
        void ClearJackpot();
    }
}
