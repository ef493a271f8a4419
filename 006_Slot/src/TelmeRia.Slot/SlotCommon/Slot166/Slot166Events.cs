using System.Collections.Generic;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.SlotCommon.Slot166
{
    /// <summary>Asks the jackpot panel which jackpot the prize is; the panel sets Index and releases.</summary>
    public class Slot166GetJackpotIndexEvent : AwaitEvent
    {
        public Slot166GetJackpotIndexEvent(double prize)
        {
            Prize = prize;
        }

        public double Prize { get; }

        public int Index { get; set; }
    }

    /// <summary>The quick hit jackpot goes up by the given count of items.</summary>
    public class Slot166IncrementJackpotEvent
    {
        public Slot166IncrementJackpotEvent(int itemsCount)
        {
            ItemsCount = itemsCount;
        }

        public int ItemsCount { get; }
    }

    /// <summary>The quick hit jackpot is set to the given count of items.</summary>
    public class Slot166SetJackpotEvent
    {
        public Slot166SetJackpotEvent(int itemsCount)
        {
            ItemsCount = itemsCount;
        }

        public int ItemsCount { get; }
    }

    /// <summary>The quick hit jackpot is restored with the given count of items after a bonus.</summary>
    public class Slot166BonusRestoreEvent
    {
        public Slot166BonusRestoreEvent(int itemsCount)
        {
            ItemsCount = itemsCount;
        }

        public int ItemsCount { get; }
    }

    /// <summary>Shows the progress map at the current point with its boosts.</summary>
    public class Slot166DisplayEvent
    {
        public Slot166DisplayEvent(int currentPoint, IList<BonusBoostItem> boosts)
        {
            CurrentPoint = currentPoint;
            Boosts = boosts;
        }

        public int CurrentPoint { get; }

        public IList<BonusBoostItem> Boosts { get; }
    }

    /// <summary>Moves the progress map a step on; the map releases once it has shown the step.</summary>
    public class Slot166IncrementStepEvent : AwaitEvent
    {
        public Slot166IncrementStepEvent(int currentPoint, IList<BonusBoostItem> boosts, FeaturedType featuredType, long winAmount)
        {
            CurrentPoint = currentPoint;
            Boosts = boosts;
            FeaturedType = featuredType;
            WinAmount = winAmount;
        }

        public int CurrentPoint { get; }

        public IList<BonusBoostItem> Boosts { get; }

        public FeaturedType FeaturedType { get; }

        public long WinAmount { get; }
    }

    /// <summary>Shows the win of the progress map (the boost won, if any); the map releases once it has shown it.</summary>
    public class Slot166ShowWinEvent : AwaitEvent
    {
        public Slot166ShowWinEvent(int currentPoint, IList<BonusBoostItem> boosts, BonusBoostItem currentBoost)
        {
            CurrentPoint = currentPoint;
            Boosts = boosts;
            CurrentBoost = currentBoost;
        }

        public int CurrentPoint { get; }

        public IList<BonusBoostItem> Boosts { get; }

        public BonusBoostItem CurrentBoost { get; }
    }
}
