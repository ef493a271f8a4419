namespace TelmeRia.Slot.SlotCommon.Slot242.Slot242Events
{
    /// <summary>A copper pig of the respins has added its win to the pot.</summary>
    public class OnCopperPigWinUpdate
    {
        public long WinAmount { get; }

        public OnCopperPigWinUpdate(long winAmount)
        {
            WinAmount = winAmount;
        }
    }

    /// <summary>A red pig of the respins has added its win to the pot.</summary>
    public class OnRedPigWinUpdate
    {
        public long WinAmount { get; }

        public OnRedPigWinUpdate(long winAmount)
        {
            WinAmount = winAmount;
        }
    }

    /// <summary>The price of a pig has changed (its update sound plays).</summary>
    public class OnPigPriceUpdate
    {
    }

    /// <summary>A plus spin icon of the respins has given one more respin.</summary>
    public class OnRespinRetrigger
    {
    }
}
