/*
 * Shape of the start route's server response: balance, field, route, bets, free spins, accumulated
 * win, jackpots, minigame start, social jackpot bonus, wheel progression, minigame info and typed
 * bet. Several parts reuse DTOs from Slot332, Slot336 and the common machine features. Unlike the
 * spin response, progression arrives under State rather than Update, though both wrap the same
 * Slot370WheelProgressionState, so code reading the bowl progression can share one path.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame
{
    public class Slot370MaasStartGameResponse : IMaasUserStatus
    {
        public MaasUserStatus UserBalance { get; set; }
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Slot370MiniGame StartMiniGame { get; set; }
        public Slots.Common.API.Model.Machine.Features.CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public Slot370WheelStartGameProgression Progressions { get; set; }
        public Slot370StartGameMiniGameInfo MiniGameInfo { get; set; }
        public TypedBetDto Bet { get; set; }
    }

    /// <summary>
    /// Start-game counterpart of Slot370WheelProgression, exposing the progression state under
    /// State.
    /// </summary>
    public class Slot370WheelStartGameProgression
    {
        public Slot370WheelProgressionState State { get; set; }
    }
    /// <summary>
    /// Carries only the minigame's name.
    /// </summary>
    public class Slot370StartGameMiniGameInfo
    {
        public string Name { get; set; }
    }
}
