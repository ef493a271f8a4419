/*
 * Wraps the list of social jackpot entries from a free spin.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot
{
    public class Slot379SocialJackpotDto
    {
        public List<Slot379SocialJackpotData> SocialJackpots { get; set; }
    }
}
