/*
 * One social jackpot entry: jackpot id and amount won as a double.
 */
using TelmeRia.Shared.Maas.Api.Dto.Attributes;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot
{
    [AutoInitCornerCase]
    public class Slot379SocialJackpotData
    {
        public string JackpotId { get; set; }
        
        public double JackpotWin { get; set; }
    }
}
