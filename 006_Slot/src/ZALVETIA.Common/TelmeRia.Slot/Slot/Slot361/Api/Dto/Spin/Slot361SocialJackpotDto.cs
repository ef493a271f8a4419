/*
 * Lists the social jackpot wins from a spin, each as a string jackpot id with a long win amount.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361SocialJackpotDto
    {
        public List<Slot361SocialJackpots> SocialJackpots { get; set; }
    }

    public class Slot361SocialJackpots
    {
        public string JackpotId { get; set; }
        public long JackpotWin { get; set; }
    }
}
