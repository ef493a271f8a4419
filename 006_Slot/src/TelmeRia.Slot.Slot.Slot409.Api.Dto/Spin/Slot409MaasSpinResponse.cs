/*
 * Response body for the spin route, deserialized as the typed result of SpinAsync. It carries
 * field, win and balance data along with the bet and average bet. It also carries the state that
 * can follow a spin: free-spin counters, re-spin counters and mode, new sticky icons, bowl
 * milestones and replacements, chest rewards and the collected win sum.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Features.Chest;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression;
using Slots.Common.API.Model.Machine.Features;


namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin {
    public class Slot409MaasSpinResponse {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bet and AverageBet are long, matching the long SpinBet sent in the spin request.
        /// </summary>
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot409MilestoneDto Milestones { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public SlotMysteryIconReplacementDto BowlReplacements { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Slot409ChestRewardsDto ChestRewards { get; set; }
        public double CollectedWinSum { get; set; }
    }
}
