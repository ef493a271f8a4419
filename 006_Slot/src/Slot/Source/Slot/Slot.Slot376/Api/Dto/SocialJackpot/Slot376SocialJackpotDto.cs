/*
 * Wraps the list of social jackpot wins sent with a free-spin response.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.SocialJackpot
{
    public class Slot376SocialJackpotDto
    {
        public List<Slot376SocialJackpotData> SocialJackpots { get; set; }
    }
}
