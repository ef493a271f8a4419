/*
 * Social jackpot payload: a list of jackpot ids, each with its win amount stored as a double.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin
{
    public class Slot367SocialJackpot
    {
        public string JackpotId { get; set; }
        public double JackpotWin { get; set; }
    }
    
    public class Slot367SocialJackpotDto
    {
        public List<Slot367SocialJackpot> SocialJackpots { get; set; } 
    }
}
