namespace TelmeRia.Shared.Slot.TotalBetMultiplier
{
    /// <summary>The total bet of a spin and the multiplier it brings; <see cref="Empty"/> when there is none.</summary>
    public class TotalBetMultiplierModel
    {
        public static readonly TotalBetMultiplierModel Empty = new TotalBetMultiplierModel(0, 0);

        public double TotalBet { get; }
        public int Multiplier { get; }

        public TotalBetMultiplierModel(double totalBet, int multiplier)
        {
            TotalBet = totalBet;
            Multiplier = multiplier;
        }
    }
}
