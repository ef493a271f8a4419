/*
 * Deserialized result of Slot349MaasApi.GetStartGameAsync that restores the machine when it opens:
 * field, route, bet settings, balance, paytable, free spins, accumulated win, sticky icons,
 * respins, accumulations, bottle progressions, jackpots, respin mode and jackpot prizes. It reuses
 * DTO types from the Slot332 and Slot336 namespaces alongside Slot349 ones, and it implements
 * IMaasUserStatus.
 */
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using Slots.Common.API.Model.Machine.Features;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame
{
    public class Slot349MaasStartGameResponse : IMaasUserStatus
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bets and Bet are separate properties with different types, MaasBetDto and TypedBetDto,
        /// and each is filled from its own key.
        /// </summary>
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public Slot336MaasPayTable ScatIcons { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Slot349MaasReSpins ReSpins { get; set; }
        public Slot349ScatsAccumulations Accumulations { get; set; }
        public Slot349ScatsProgression Progressions { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        public Slot349RespinMode ReSpinMode { get; set; }
        public Slot349JackPotReSpinPrizes JackPotReSpinPrizes { get; set; }
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
