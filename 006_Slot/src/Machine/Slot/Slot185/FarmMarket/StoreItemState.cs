namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>Whether an item of the slot's store can be bought, cannot be bought yet, or was bought.</summary>
    public enum StoreItemState
    {
        CanNotBuy = 0,
        CanBuy = 1,
        WasBought = 2
    }
}
