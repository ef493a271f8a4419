/*
 * Describes the start-game response, built from shared MaaS DTOs and from types of other slots:
 * Slot332 accumulated win, Slot390 milestone progress and Slot336 jackpots. Changes to those types
 * change what start game returns.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using Slots.Common.API.Model.Machine.Features;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame
{
    public class Slot408MaasStartGameResponse
    {
        public GameField GameField { get; set; }
        public NextRouteModel Route { get; set; }
        public MaasBetDto Bets { get; set; }
        public MaasUserStatus UserStatus { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot332AccumulatedWin AccumulatedWin { get; set; }
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public Slot336MaasJackpots Jackpots { get; set; }
        /// <summary>
        /// The social jackpot bonus uses the common communal jackpots bonus message type.
        /// </summary>
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
    }
}
