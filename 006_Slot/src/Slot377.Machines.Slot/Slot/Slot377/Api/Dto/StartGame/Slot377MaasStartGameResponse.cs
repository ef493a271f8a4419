/*
 * Startup state returned by the start route: field, next route, bet options, balance, free spins,
 * accumulated win, jackpots, scatter pay table, progressions, social jackpot bonus and any pick
 * bonus in progress.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.CashIcons;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame
{
    public class Slot377MaasStartGameResponse : IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        /// <summary>
        /// UserBalance and UserStatus are both MaasUserStatus, and the class implements
        /// IMaasUserStatus.
        /// </summary>
        public MaasUserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        /// <summary>
        /// AccumulatedWin and Jackpots reuse DTO types from the Slot332 and Slot336 namespaces.
        /// </summary>
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        /// <summary>
        /// The pay table's own list is also named ScatIcons, so the list sits one level below this
        /// property.
        /// </summary>
        public Slot377MaasPayTable ScatIcons { get; set; }
        public ProgressStateDto Progressions { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public Slot377PickBonusGameDto PickBonusGame { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
