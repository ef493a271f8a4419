namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>The farm market popup's pages (scene objects page0 and page1).</summary>
    public enum Pages
    {
        Farm = 0,
        Market = 1
    }

    /// <summary>How far a plot of the farm, once bought, has grown.</summary>
    public enum FarmPageItemProgress
    {
        Empty = 0,
        Growing = 1,
        ReadyToCrop = 2
    }

    /// <summary>A plot of the farm: its store state, the vegetable it grows, how far, and how many it crops.</summary>
    public class Slot185FarmPageItemInfo : SlotStoreItemInfo
    {
        public FarmCurrencyType Type;
        public FarmPageItemProgress ProgressState;
        public int CropAmount;
    }

    /// <summary>Sent as the farm market popup closes: whether a plot stays ready to crop.</summary>
    public class MarketPopupCloseEvent
    {
        public MarketPopupCloseEvent(bool canHarvest)
        {
            CanHarvest = canHarvest;
        }

        public bool CanHarvest { get; }
    }
}
