/*
 * Response type for the "start" route, which the start-game adapter turns into
 * Slot332StartGameModel. It implements IMaasUserStatus, so shared code can read UserBalance
 * through the interface. It restores the session state: field, bets, progressions with their
 * initial state, pending free spins, free spin mode, total wild count and accumulated win.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;

namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332MaasStartGameResponse: IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public NextRouteModel Route { get; set; }
        public ProgressionByBet ProgressionsByBet { get; set; }
        public ProgressStateDto Progressions { get; set; }
        public ProgressStateDto ProgressionsInitialState { get; set; }
        public MaasBetDto Bets { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332FreeSpinModeIdDto FreeSpinMode { get; set; }
        public Slot332TotalWildCountDto TotalWildCount { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
