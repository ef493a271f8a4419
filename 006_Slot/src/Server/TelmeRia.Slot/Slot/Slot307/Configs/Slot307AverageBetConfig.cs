/*
 * Average bet settings; MultiplierAverageBet defaults to 200.
 */
namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    public class Slot307AverageBetConfig
    {
        public int MultiplierAverageBet { get; set; } = 200;
    }
}
