namespace TelmeRia.Core.EventArgs.FreeSpins
{
    /// <summary>Free spins began: how many were left before, how many in all, how many now, and the free spins mode.</summary>
    public class Started : Base
    {
        public Started(int previousFreeSpins, int totalFreeSpins, int currentFreeSpins, int freeSpinModeId = 0)
        {
            PreviousFreeSpins = previousFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            CurrentFreeSpins = currentFreeSpins;
            FreeSpinModeId = freeSpinModeId;
        }

        /// <summary>The form that carries the free spins played, in all, and the amount won so far.</summary>
        public Started(int currentFreeSpins, int totalFreeSpins, double freeSpinsAmount, int freeSpinModeId = 0)
        {
            CurrentFreeSpins = currentFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            FreeSpinsAmount = freeSpinsAmount;
            FreeSpinModeId = freeSpinModeId;
        }

        public int PreviousFreeSpins { get; }
        public int Count => CurrentFreeSpins;
        public int FreeSpinModeId { get; }
    }

    /// <summary>The free spins counter changed.</summary>
    public class UpdateCount
    {
        public UpdateCount(int currentFreeSpins, int totalFreeSpins, int increasingFreeSpinMultiplier = 0)
        {
            CurrentFreeSpins = currentFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            IncreasingFreeSpinMultiplier = increasingFreeSpinMultiplier;
        }

        public int CurrentFreeSpins { get; }
        public int TotalFreeSpins { get; }
        public int Count => CurrentFreeSpins;
        public int IncreasingFreeSpinMultiplier { get; }
    }

    /// <summary>The game resumes in free spins (after a restart).</summary>
    public class Recovery
    {
        public Recovery(int currentFreeSpins, int totalFreeSpins, double freeSpinsAmount, int freeSpinModeId = 0, int increasingFreeSpinMultiplier = 0)
        {
            CurrentFreeSpins = currentFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            FreeSpinsAmount = freeSpinsAmount;
            FreeSpinModeId = freeSpinModeId;
            IncreasingFreeSpinMultiplier = increasingFreeSpinMultiplier;
        }

        public int CurrentFreeSpins { get; }
        public int TotalFreeSpins { get; }
        public int Count => CurrentFreeSpins;
        public double FreeSpinsAmount { get; }
        public int FreeSpinModeId { get; }
        public int IncreasingFreeSpinMultiplier { get; }
    }

    /// <summary>Free spins ended.</summary>
    public class Ended
    {
    }
}

namespace TelmeRia.Core.EventArgs.FreeSpins
{
    /// <summary>Free spins start: the free spins played so far, how many in all, and how many the scatter gave (FreeSpinsAmount);
    /// listeners that need time take a reference on the awaiter and release it when done.</summary>
    public class Start : Base
    {
        public Start(Awaiter awaiter, int currentFreeSpins, int totalFreeSpins, double freeSpinsAmount = 0, int freeSpinModeId = 0)
        {
            Awaiter = awaiter;
            CurrentFreeSpins = currentFreeSpins;
            TotalFreeSpins = totalFreeSpins;
            FreeSpinsAmount = freeSpinsAmount;
            FreeSpinModeId = freeSpinModeId;
        }

        public Awaiter Awaiter { get; }
        public int Count => CurrentFreeSpins;
        public int FreeSpinModeId { get; }
    }

    /// <summary>Free spins end; listeners may hold the awaiter while they show the result.</summary>
    public class End : Base
    {
        public End() : this(new Awaiter()) { }

        public End(Awaiter awaiter)
        {
            Awaiter = awaiter;
        }

        /// <summary>Free spins end with what they won in all (FreeSpinsAmount).</summary>
        public End(Awaiter awaiter, double freeSpinsAmount, int totalFreeSpins, int freeSpinModeId = 0)
        {
            Awaiter = awaiter;
            FreeSpinsAmount = freeSpinsAmount;
            TotalFreeSpins = totalFreeSpins;
            FreeSpinModeId = freeSpinModeId;
        }

        public Awaiter Awaiter { get; }
        public int FreeSpinModeId { get; }
    }

    /// <summary>What the free spins Start, Started and End events carry: the free spins played, in all, and the amount.</summary>
    public abstract class Base
    {
        public int CurrentFreeSpins { get; protected set; }
        public int TotalFreeSpins { get; protected set; }
        public double FreeSpinsAmount { get; protected set; }
    }

    /// <summary>The free spins mode changed (e.g. the player picked one).</summary>
    public class UpdateMode
    {
        public int FreeSpinModeId { get; set; }
    }
}
