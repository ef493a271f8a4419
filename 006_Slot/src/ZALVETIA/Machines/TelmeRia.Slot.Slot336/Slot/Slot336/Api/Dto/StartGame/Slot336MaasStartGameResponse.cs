/*
 * Describes the reply to startGame, the result type of Slot336MaasApi.GetStartGameAsync, and so
 * the state the game opens with. It holds reels, balance, route, progressions, bets, free spins
 * and re-spins, jackpots, the scatter pay table and upgrades, free-spin accumulations and sticky
 * icons. It also reuses DTOs from Slot379 and Slot400.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto;
using TelmeRia.Slot.Slot.Slot400.Api.Dto;
using TelmeRia.Slot.Slot.Slot400.Api.Dto.SocialJackpot;
using JetBrains.Annotations;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame
{
    [UsedImplicitly]
    public class Slot336MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        /// <summary>
        /// The balance is named UserStatus here, while the spin and re-spin replies name it
        /// UserBalance.
        /// </summary>
        public Slot336MaasUserStatus UserStatus { get; set; }
        public NextRouteModel Route { get; set; }
        public ProgressStateDto Progressions { get; set; }
        /// <summary>
        /// Bets arrive twice: Bets as a MaasBetDto and Bet further down as a TypedBetDto.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot336AccumulatedWin AccumulatedWin { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public Slot336MaasReSpins ReSpin { get; set; }
        /// <summary>
        /// ScatIcons holds the whole pay table object, whose own list is also named ScatIcons.
        /// </summary>
        public Slot336MaasPayTable ScatIcons { get; set; }
        public Slot336ScatterUpgradeDto ScatUpgrade { get; set; }
        public Slot336FreeSpinAccumulationsInfo Accumulations { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public TypedBetDto Bet { get; set; }
        public Slot379MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
        public Slot400ReSpinOrigin ReSpinsOrigin { get; set; }
        public Slot400SocialJackpotDto SocialJackpots { get; set; }
    }
}
