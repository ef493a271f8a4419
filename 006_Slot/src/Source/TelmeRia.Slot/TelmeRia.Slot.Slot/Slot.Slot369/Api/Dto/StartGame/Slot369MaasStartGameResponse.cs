/*
 * Payload the start route returns, converted by Slot369StartGameRouteProvider into
 * Slot369MaasStartGameModel. It holds both UserStatus and UserBalance, but the provider reads the
 * balance only from UserStatus. Route and FreeSpins are read without null checks. Bets, Bet,
 * UserStatus and AccumulatedWin are checked first, and StoredFrames is copied as is.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame
{
    public class Slot369MaasStartGameResponse : IMaasUserStatus
    {
#nullable disable
        public GameField GameField { get; set; }
        public MaasUserStatus UserStatus { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot369MaasJackpots Jackpots { get; set; }
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public Slot369FramesRecoveryDto StoredFrames { get; set; }
        public TypedBetDto Bet { get; set; }
#nullable restore
    }
}
