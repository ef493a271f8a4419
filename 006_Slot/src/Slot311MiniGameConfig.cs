/*
 * Holds the mini-game popup close delay, which defaults to 1500.
 */
namespace TelmeRia.Slot.Slot.Slot311.Config.MiniGame
{
    public class Slot311MiniGameConfig
    {
        public int MiniGamePopupCloseDelay { get; set; } = 1500;
    }
}
