namespace TelmeRia.Slot.Slot.Slot288.Config
{
    /// <summary>
    /// The free spins of slot 288: on a free spins retrigger the icon <see cref="IconToReplace"/> is shown as
    /// <see cref="IconForWhichReplace"/> on every engine.
    /// </summary>
    public class Slot288FreeSpinsConfig
    {
        public int IconToReplace { get; set; }

        public int IconForWhichReplace { get; set; }
    }
}
