/*
 * Plain data holders for the slot 383 start-game reply from the Maas API. The reply groups the
 * game field, next route, bet, balance, free-spin, accumulated-win and jackpot state. The start
 * state of the wheels is wrapped in a holder of its own.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame
{
    /// <summary>
    /// Properties carry no defaults, so any part the reply leaves out stays null, or 0 for
    /// AccumulatedCoinsRepeatPrize.
    /// </summary>
    public class Slot383MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public TypedBetDto Bet { get; set; }
        public MaasUserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public long AccumulatedCoinsRepeatPrize { get; set; }
        public Slot383BetMultiplier BetMultiplier { get; set; }
        public Slot383MaxBet MaxBet { get; set; }
        public Slot383WheelsStatusDto WheelsStatus { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
    }

    /// <summary>
    /// Wraps the wheel list so the reply exposes it as one WheelsStatus object; the list stays null
    /// unless something sets it.
    /// </summary>
    public class Slot383WheelsStatusDto
    {
        public List<Slot383WheelStartDto> Wheels { get; set; }
    }
}
