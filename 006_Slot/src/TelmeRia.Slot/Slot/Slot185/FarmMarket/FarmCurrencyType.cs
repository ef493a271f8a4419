namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>
    /// The goods of Slot185's farm market.
    /// </summary>
    public enum FarmCurrencyType
    {
        Drop,
        Corn,
        Tomato,
        Eggplant
    }
}
