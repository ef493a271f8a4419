/*
 * Social jackpot wins returned by the pick bonus: a list of jackpot ids, each with its win amount.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus
{
    public class Slot377SocialJackpot
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
    }
    
    public class Slot377SocialJackpotDto
    {
        public List<Slot377SocialJackpot> SocialJackpots { get; set; }
    }
}
