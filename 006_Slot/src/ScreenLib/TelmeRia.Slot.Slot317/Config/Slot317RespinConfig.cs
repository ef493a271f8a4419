/*
 * Respin timing defaults: three integer delays whose initial values callers can replace through
 * the setters.
 */
namespace TelmeRia.Slot.Slot.Slot317.Config
{
    internal class Slot317RespinConfig
    {
        public int RespinCounterUpdateDelay { get; set; } = 500;

        public int RespinRetriggerDelay { get; set; } = 1000;

        public int CoinsMultiplierAnimationDelay { get; set; } = 90;
    }
}
