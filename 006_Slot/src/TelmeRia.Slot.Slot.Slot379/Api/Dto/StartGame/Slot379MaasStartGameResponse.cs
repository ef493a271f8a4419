/*
 * Initial state returned when the game starts: field, route, available bets, balance, pending free
 * spins, accumulated win, shape positions, watermarks, super free spins and jackpot data. It mixes
 * Slot379 types with types from the Slot332 and Slot336 namespaces and shared libraries. It
 * carries both Bets and Bet, of different types, so code reading bet data must pick the right one.
 */
using TelmeRia.Shared.Maas.Api;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Model;
using Slots.Common.API.Model.Machine.Features;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame
{
    public class Slot379MaasStartGameResponse
    {
        public GameField GameField { get; set; }

        public NextRouteModel Route { get; set; }
        
        /// <summary>
        /// Bet data typed as MaasBetDto, distinct from Bet, which is a TypedBetDto.
        /// </summary>
        public MaasBetDto Bets { get; set; }

        public MaasUserStatus UserBalance { get; set; }
        
        public FreeSpinsDto FreeSpins { get; set; }
        
        public Slot332AccumulatedWin AccumulatedWin { get; set; }

        public Slot379MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }

        public List<ShapePositions> ShapesPositions { get; set; }

        public Slot379WatermarksModel Watermarks { get; set; }

        public Slot379SuperFreeSpinsInfo SuperFreeSpinsInfo { get; set; }

        public Slot336MaasJackpots Jackpots { get; set; }

        /// <summary>
        /// Typed as CommunalJackpotsBonusMessage, not the Slot379SocialJackpotDto used in free-spin
        /// responses.
        /// </summary>
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
        public TypedBetDto Bet { get; set; }
    }
}
