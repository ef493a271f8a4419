/*
 * Wraps the list of Slot400 social jackpot info entries for transfer.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot400.Api.Dto.SocialJackpot
{
    public class Slot400SocialJackpotDto
    {
        public List<Slot400SocialJackpotInfo> SocialJackpotInfos { get; set; }
    }
}
