/*
 * Holds one Slot383 spin result. It carries the game field, user balance, win info, free spins,
 * route, combinations, win type and bet amounts, plus the slot's own mystery icon, scatter, wheel,
 * bet multiplier and max-bet data.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.MysteryIcon;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin
{
    public class Slot383MaasSpinResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// AverageBet is a double, while Bet is a whole long amount.
        /// </summary>
        public double AverageBet { get; set; }
        public Slot383MysteryIconDto MysteryIcon { get; set; }
        public Slot383ScatterDto ScatterIcons { get; set; }
        public Slot383WheelDto InitializedWheel { get; set; }
        public Slot383BetMultiplier BetMultiplier { get; set; }
        /// <summary>
        /// The flag sits inside a Slot383MaxBet object, so this property can be null separately
        /// from the flag's value.
        /// </summary>
        public Slot383MaxBet MaxBet { get; set; }
    }
}
