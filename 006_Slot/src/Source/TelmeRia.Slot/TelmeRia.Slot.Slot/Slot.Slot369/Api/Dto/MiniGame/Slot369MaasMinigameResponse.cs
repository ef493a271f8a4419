/*
 * Mini-game result payload with lowercase fields. It holds the next route, frame info, free-spin
 * award and counters, and the chosen free-spin mode. It also holds the wheel stop position, win
 * type, balance, social jackpot wins and total win amount.
 */
#nullable disable
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame
{
    public class Slot369MaasMinigameResponse
    {
        public NextRouteModel route;
        public Slot369FrameDto frames;
        public VellaTixFreeSpinWon freeSpinWon;
        public FreeSpinsDto freeSpins;
        public Slot369FreeSpinsModeIdDto freeSpinMode;
        public Slot369WheelStopPositionDto wheelStopPosition;
        public WinTypeModel winType;
        public MaasUserStatus userBalance;
        public Slot369SocialJackpotWinDto socialJackpot;
        public long winAmount;
    }
}
