/*
 * Response body for the re-spin route. Unlike the spin and free-spin responses, it holds
 * milestones as a string-keyed dictionary of Slot390 bowl progression models. It also carries the
 * mystery icon replacement under MysteryIcon rather than BowlReplacements.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest;


namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins {
    public class Slot409MaasReSpinResponse {
        public GameField GameField { get; set; }
        public WinInfo WinInfo { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinTypeModel WinType { get; set; }
        public ProgressStateDto Progressions { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public SlotMysteryIconReplacementDto MysteryIcon { get; set; }
        /// <summary>
        /// Among the responses here, only this one carries social jackpot data.
        /// </summary>
        public Slot367SocialJackpotDto SocialJackpot { get; set; }
        public Slot409ChestRewardsDto ChestRewards { get; set; }
        /// <summary>
        /// CollectedWinSum is a double here, as in the spin and start-game responses, while chest
        /// reward amounts are long.
        /// </summary>
        public double CollectedWinSum { get; set; }
    }
}
