/*
 * Social jackpot state: a string jackpot id, the win amount, an awarded flag and a game field id.
 */
namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot
{
    public class Slot336SocialJackpotData
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
        public bool Awarded { get; set; }
        public int GameFieldId { get; set; }
    }
}
