/*
 * Shape of the spin route's server response: field, wins, route, bet, average bet, balance, free
 * spins, wheel progression and an optional minigame start. FreeSpinWon and StartMiniGame are the
 * only properties declared nullable. Bet is a double here, while the request DTO sends SpinBet as
 * a long.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin
{
    public class Slot370MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon? FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public double Bet { get; set; }
        public double AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Slot370WheelProgression Progressions { get; set; }
        public Slot370MiniGame? StartMiniGame { get; set; }
    }
}
