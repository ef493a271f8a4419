/*
 * Describes the state that Slot367 receives when a game starts: field, bets, balance, free spins,
 * progressions, jackpots and any respin state to restore. Several members reuse the types of
 * Slot332 and Slot336. It implements IMaasUserStatus, so shared balance handling can read it.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame
{
    public class Slot367MaasStartGameResponse : IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Holds the available bets, while Bet below holds the typed bet.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        /// <summary>
        /// Uses the full progression state here, whereas the spin responses carry
        /// ProgressUpdateDto.
        /// </summary>
        public ProgressStateDto Progressions { get; set; }
        public Slot367ReSpins ReSpins { get; set; }
        public Slot367ScatIconsDto ScatIcons { get; set; }
        public Slot367RespinModeDto RespinMode { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
