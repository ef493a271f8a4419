/*
 * One social jackpot win: the jackpot's string id and the amount won.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.SocialJackpot
{
    public class Slot376SocialJackpotData
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
    }
}
