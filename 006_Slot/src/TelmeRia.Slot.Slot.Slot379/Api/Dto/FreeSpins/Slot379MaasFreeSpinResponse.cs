/*
 * Response payload for a free spin, implementing the free-spin info and free-spins SKU response
 * interfaces so shared code can read it as either. It repeats much of the spin response (field,
 * win data, route, balance, bet, watermarks) and adds free-spin-only state: shape positions and
 * rewards, extra spins on positions, super free spins info, SKU rewards and social jackpot
 * results. FreeSpinWon and AccumulatedWin reuse types from the VellaTix slot's DTO namespace.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot379.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins
{
    public class Slot379MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public Slot379ShapeGuaranteedDto ShapeGuaranteed { get; set; }
        /// <summary>
        /// A list, so several shape positions can arrive in one free spin; ShapesRewards below is
        /// also a list.
        /// </summary>
        public List<ShapePositions> ShapesPositions { get; set; }
        public ExtraSpinsOnPositions ExtraSpinsOnPosition { get; set; }
        public Slot379SuperFreeSpinsInfo SuperFreeSpinsInfo { get; set; }
        public List<Slot379ShapeReward> ShapesRewards { get; set; }
        public Slot379WatermarksModel Watermarks { get; set; }
        /// <summary>
        /// Both SKU fields share the SkuRewardData type and are told apart only by their names.
        /// </summary>
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
        public Slot379SocialJackpotDto SocialJackpot { get; set; }
        /// <summary>
        /// Same bet type as Slot379MaasSpinResponse.Bet.
        /// </summary>
        public Slot379FreeSpinBetDto Bet { get; set; }
    }
}
