/*
 * Shapes the spin reply: field, win info and type, route, progressions, bet and average bet, and
 * balance. It also holds free spin state, the respin counters, locked zones and string-typed wheel
 * prizes.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin
{
    public class Slot354MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public long Bet { get; set; }
        /// <summary>
        /// Long here, while Slot354MaasSpinModel keeps AverageBet as a double.
        /// </summary>
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        /// <summary>
        /// Written fully qualified because no using in this file imports the FreeSpin namespace.
        /// </summary>
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Slot354ReSpins ReSpins { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        public Slot354ScatWheelPrizesDto ScatWheelPrizes { get; set; }
    }
}
