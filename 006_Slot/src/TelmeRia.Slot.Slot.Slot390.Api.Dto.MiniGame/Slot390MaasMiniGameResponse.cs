/*
 * Response of the miniGame route, holding the next route, rewards, re-spin counters and mode,
 * milestone progress keyed by string, and SKU reward data.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame
{
    public class Slot390MaasMiniGameResponse : IFreeSpinsSkuDataResponse
    {
        public NextRouteModel Route { get; set; }
        public Slot390MiniGameRewardDto Rewards { get; set; }

        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        /// <summary>
        /// Same string-keyed map type as Slot390MaasReSpinResponse.Milestones.
        /// </summary>
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
