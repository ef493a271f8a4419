/*
 * Response to a paid spin, with the new game field, win and combination data, next route, bet and
 * average bet, and balance. It also carries the free-spin, mystery icon, progression and pick
 * bonus states.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin
{
    public class Slot377MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bet and AverageBet are long values. Unlike the free-spin response, this type implements
        /// no shared response interfaces.
        /// </summary>
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot377MysteryIconDto MysteryIcon { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot377PickBonusGameDto PickBonusGame { get; set; }
    }
}
