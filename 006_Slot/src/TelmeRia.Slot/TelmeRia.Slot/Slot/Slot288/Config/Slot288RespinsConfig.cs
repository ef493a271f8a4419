namespace TelmeRia.Slot.Slot.Slot288.Config
{
    /// <summary>
    /// The respins of slot 288: the empty icon that the first respin shows fallen icons in place of.
    /// </summary>
    public class Slot288RespinsConfig
    {
        public int EmptyIconId { get; set; }
    }
}
