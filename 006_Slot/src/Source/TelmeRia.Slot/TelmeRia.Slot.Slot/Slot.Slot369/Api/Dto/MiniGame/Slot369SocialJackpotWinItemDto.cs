/*
 * One social jackpot win: the jackpot identifier and the amount won.
 */
#nullable disable

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame
{
    public class Slot369SocialJackpotWinItemDto
    {
        public string jackpotId;
        public long jackpotWin;
    }
}
#nullable restore
