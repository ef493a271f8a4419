/*
 * Plain data for a social jackpot win: the jackpot id as text, the win amount and a game field id.
 */
namespace TelmeRia.Slot.Slot.Slot366.Model.ReSpin
{
    public class Slot366SocialJackpotData
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
        public int GameFieldId { get; set; }
    }
}
