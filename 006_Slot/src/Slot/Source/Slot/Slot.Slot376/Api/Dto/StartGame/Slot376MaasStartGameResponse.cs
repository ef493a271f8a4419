/*
 * Start-game payload: the initial game field, route, bets, balances and free-spin state, plus the
 * current Slot376 feature state such as wild-reel progressions, pay table, free-spin mode data and
 * jackpots. Implementing IFirstOpenResponse, IBuyBonusStartGameResponse and IMaasUserStatus lets
 * shared first-open, buy-bonus and user-status code read this response directly.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.FirstOpen.Dto;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.CashIcons;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.UserInfo;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Shared.Maas.Model.Bet;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame
{
    public class Slot376MaasStartGameResponse : IFirstOpenResponse, IBuyBonusStartGameResponse, IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bets uses MaasBetDto, while the separate Bet property further down uses TypedBetDto;
        /// both arrive in the same response.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public UserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        /// <summary>
        /// Accumulated win reuses Slot332's type here, whereas the free-spin response uses the
        /// VellaTix type.
        /// </summary>
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot376BetProgressionDto WildReelsByBet { get; set; }
        public Slot366ProgressDto Progressions { get; set; }
        public Slot376PayTableDto ScatIcons { get; set; }
        public Slot376FreeSpinsModeDto FreeSpinMode { get; set; }
        public Slot376FreeSpinGreenMultiplierDto GreenMultiplier { get; set; }
        public Slot376RedFreeSpinDto RedFreeSpinData { get; set; }
        /// <summary>
        /// The jackpot list reuses Slot336's item type through Slot376MaasJackpots.
        /// </summary>
        public Slot376MaasJackpots Jackpots { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public FirstOpenFeature FirstOpenFeature { get; set; }
        public BuyBonusStartGameDto BuyBonusFeature { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
