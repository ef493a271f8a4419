/*
 * List of social jackpot wins attached to spin and mini-game results.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame
{
    public class Slot369SocialJackpotWinDto
    {
        public List<Slot369SocialJackpotWinItemDto> socialJackpots;
    }
}
