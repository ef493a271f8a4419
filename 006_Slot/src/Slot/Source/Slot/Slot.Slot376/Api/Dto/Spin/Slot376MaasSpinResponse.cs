/*
 * Result of a paid spin, returned by Slot376MaasApi.SpinAsync. It mixes shared MaaS types with
 * Slot376 wild-reel progression, mystery replacement and free-spin mode data. Unlike the free-spin
 * response, it implements no interfaces and carries Bet and AverageBet.
 */
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin
{
    public class Slot376MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bet amounts here are long, while Slot376BetProgressionInfo stores its Bet as a double.
        /// </summary>
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot376BetProgressionDto WildReelsByBet { get; set; }
        public Slot376MysteryIconReplacementDto MysteryIcon { get; set; }
        public Slot366ProgressDto Progressions { get; set; }
        public Slot376FreeSpinsModeDto FreeSpinMode { get; set; }
    }
}
