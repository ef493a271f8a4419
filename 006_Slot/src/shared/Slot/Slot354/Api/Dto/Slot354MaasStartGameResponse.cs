/*
 * Shapes the start game reply: field, route, bets and typed bet, balance, scatter paytable, free
 * spin state and accumulated win. It also carries the respin counters, sticky icons, locked zones
 * and wheel prizes, plus jackpot and social jackpot bonus data.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame
{
    public class Slot354MaasStartGameResponse : IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        /// <summary>
        /// Uses the Slot336 paytable DTO type.
        /// </summary>
        public Slot336MaasPayTable ScatIcons { get; set; }
        public Shared.Maas.Api.Dto.FreeSpin.FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot354ReSpins ReSpins { get; set; }
        public Slot354NewStickyIconsDto NewStickyIcons { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        public Slot354ScatWheelPrizesDto ScatWheelPrizes { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        /// <summary>
        /// Typed bet data, kept apart from the MaasBetDto in Bets.
        /// </summary>
        public TypedBetDto Bet { get; set; }
    }
}
