/*
 * Carries the server's start-game reply, with what is needed to restore the machine: the opening
 * game field, user status, route, progression state, free spins, accumulated win, milestone
 * progress and thresholds, jackpots, and the respin, multiplier and top-wheel state.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame
{
    public class Slot390MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserStatus { get; set; }
        public NextRouteModel Route { get; set; }
        public ProgressionByBet ProgressionsByBet { get; set; }
        public ProgressStateDto Progressions { get; set; }
        /// <summary>
        /// A second progression snapshot kept next to Progressions. Both use ProgressStateDto,
        /// whereas a spin reply carries a ProgressUpdateDto.
        /// </summary>
        public ProgressStateDto ProgressionsInitialState { get; set; }
        /// <summary>
        /// Slot390Service.StartGameAsync overwrites this with the bet list from the bet service
        /// after the reply arrives, so callers of that service never see the server's own value
        /// here.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public Slot336MaasPayTable ScatIcons { get; set; }
        /// <summary>
        /// For each string key, a list of Slot390MilestoneConfig entries, each giving a milestone
        /// id and its threshold.
        /// </summary>
        public Dictionary<string, List<Slot390MilestoneConfig>> MilestonesConfiguration { get; set; }
        public Slot390JackpotCounters JackpotCounters { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Slot390GreenMultipliersDto GreenMultipliers { get; set; }
        public Slot390RowMultipliersDto RowMultipliers { get; set; }
        public TypedBetDto Bet { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public Slot390WheelPrizesDto WheelPrizes { get; set; }
    }

    public class Slot390MilestoneConfig
    {
        public int Id { get; set; }
        public int Threshold { get; set; }
    }
}
