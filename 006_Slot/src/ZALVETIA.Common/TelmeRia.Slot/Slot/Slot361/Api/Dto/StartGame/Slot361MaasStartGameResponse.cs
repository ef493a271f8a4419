/*
 * Carries the start-game reply: game field, route, balances and free-spin state, plus pay-table
 * icons and jackpot info reused from Slot336 and accumulated win reused from Slot332. It holds two
 * MaasUserStatus fields (UserBalance and UserStatus) and two bet fields of different types
 * (MaasBetDto Bets and TypedBetDto Bet). It also carries chest progression state and the social
 * jackpot bonus message.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame
{
    public class Slot361MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public Slot336MaasPayTable ScatIcons { get; set; }
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public MaasUserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot361MaasJackpots Jackpots { get; set; }
        public Slot361ChestProgressionDto Progressions { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
