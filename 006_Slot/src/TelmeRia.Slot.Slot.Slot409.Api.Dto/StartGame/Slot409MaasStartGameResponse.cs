/*
 * Response body for the start route, giving the initial game state: field, bets, user status,
 * lines count, pay table, and the milestone configuration with current bowl progress. It also
 * carries feature state that the spin responses return as well, such as free spins, re-spins and
 * re-spin mode, chest rewards and the collected win sum.
 */
using Slots.Common.API.Model.Machine.Features;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.CashIcon;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame {
    public class Slot409MaasStartGameResponse {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        /// <summary>
        /// Balance is named UserStatus here, while the spin, free-spin and re-spin responses name
        /// it UserBalance.
        /// </summary>
        public MaasUserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public LinesCount LinesCount { get; set; }
        public Slot409PayTable ScatIcons { get; set; }
        public Slot409MilestoneDto Milestones { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public Slot409MilestonesConfigurationDto MilestonesConfiguration { get; set; }
        public int BetMultiplier { get; set; }
        public Slot409ChestRewardsDto ChestRewards { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public double CollectedWinSum { get; set; }
    }
}
