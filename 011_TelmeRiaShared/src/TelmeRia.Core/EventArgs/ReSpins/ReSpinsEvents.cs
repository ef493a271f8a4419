namespace TelmeRia.Core.EventArgs.ReSpins
{
    /// <summary>Re-spins start; listeners that need time take a reference on the awaiter.</summary>
    public class Start
    {
        public Start(Awaiter<bool> awaiter, int previousReSpins, int reSpinCount)
        {
            Awaiter = awaiter;
            PreviousReSpins = previousReSpins;
            ReSpinCount = reSpinCount;
        }

        public Awaiter<bool> Awaiter { get; }
        public int PreviousReSpins { get; }
        public int ReSpinCount { get; }
    }

    /// <summary>Re-spins end with what they won.</summary>
    public class End
    {
        public End(Awaiter awaiter, int totalReSpins, int reSpinCount, double winAmount)
        {
            Awaiter = awaiter;
            TotalReSpins = totalReSpins;
            ReSpinCount = reSpinCount;
            WinAmount = winAmount;
        }

        public Awaiter Awaiter { get; }
        public int TotalReSpins { get; }
        public int ReSpinCount { get; }
        public double WinAmount { get; }
    }

    /// <summary>The last re-spin is played (its popup shows); listeners may hold the awaiter.</summary>
    public class Last
    {
        public Last(Awaiter awaiter, int totalReSpins, int reSpinCount, double winAmount)
        {
            Awaiter = awaiter;
            TotalReSpins = totalReSpins;
            ReSpinCount = reSpinCount;
            WinAmount = winAmount;
        }

        public Awaiter Awaiter { get; }
        public int TotalReSpins { get; }
        public int ReSpinCount { get; }
        public double WinAmount { get; }
    }

    /// <summary>The game resumes in re-spins.</summary>
    public class Recovery
    {
        public Recovery(int reSpinCount, int totalReSpins)
        {
            ReSpinCount = reSpinCount;
            TotalReSpins = totalReSpins;
        }

        public int ReSpinCount { get; }
        public int TotalReSpins { get; }
    }
}
