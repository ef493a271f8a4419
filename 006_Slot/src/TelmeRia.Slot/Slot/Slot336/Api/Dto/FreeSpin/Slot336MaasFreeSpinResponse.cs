/*
 * Newtonsoft.Json deserialization target for the free-spin route's response. It maps short JSON
 * keys onto typed parts of the result, such as the game field, re-spins, balance, wins, free-spin
 * state, progressions and SKU rewards. Several parts reuse DTO types from other slots' namespaces,
 * so changes to those types also change how this response is read.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Api.Dto;
using TelmeRia.Slot.Slot.Slot400.Api.Dto;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    public class Slot336MaasFreeSpinResponse : IFreeSpinInfoContainableResponse,
        IFreeSpinsSkuDataResponse
    {
        [JsonProperty("gf")] public GameField GameField { get; set; }

        [JsonProperty("rs")] public Slot336MaasReSpins ReSpin { get; set; }

        [JsonProperty("us")] public Slot336MaasUserStatus UserBalance { get; set; }

        [JsonProperty("wi")] public WinInfo WinInfo { get; set; }

        [JsonProperty("ri")] public Combinations Combinations { get; set; }

        [JsonProperty("fs")] public FreeSpinsDto FreeSpins { get; set; }

        [JsonProperty("fw")] public VellaTixFreeSpinWon FreeSpinWon { get; set; }

        [JsonProperty("wr")] public WinTypeModel WinType { get; set; }

        [JsonProperty("rt")] public NextRouteModel Route { get; set; }

        [JsonProperty("ar")] public Slot336AccumulatedWin AccumulatedWin { get; set; }

        [JsonProperty("pg")] public ProgressUpdateDto Progressions { get; set; }

        /// <summary>
        /// The key includes a leading slash and must match the payload exactly.
        /// </summary>
        [JsonProperty("/fs")] public Slot336FreeSpinAccumulationsInfo Accumulations { get; set; }

        /// <summary>
        /// "well" and "wonl" both deserialize into SkuRewardData, one for the next reward and one
        /// for the finished one.
        /// </summary>
        [JsonProperty("well")] public SkuRewardData NextSkuReward { get; set; }

        [JsonProperty("wonl")] public SkuRewardData FinishedSkuReward { get; set; }

        [JsonProperty("df")] public Slot379MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }

        [JsonProperty("ro")] public Slot400ReSpinOrigin ReSpinsOrigin { get; set; }
    }
}
