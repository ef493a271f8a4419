/*
 * Describes the social jackpot payload as a list of wins, each with a jackpot id and a double win
 * amount.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Api.Dto
{
    public class Slot408SocialJackpot
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
    }

    public class Slot408SocialJackpotDto
    {
        public List<Slot408SocialJackpot> SocialJackpots { get; set; }
    }
}
