namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature
{
    /// <summary>
    /// The cash icons of slot 290: the id of the last (highest) cash icon.
    /// </summary>
    public class Slot290CashIconsConfig
    {
        public int LastCashIconId { get; set; }
    }
}
