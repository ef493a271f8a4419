/*
 * Defines the JSON contract for the freeSpin route: a request that carries only a requestGuid, and
 * the response it returns. With OptIn serialization, only members marked JsonProperty are read or
 * written.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366FreeSpinRequestDto: IGuidRequestDto
    {
        [JsonProperty("requestGuid")]
        public string RequestGuid { get; set; }
    }

    /// <summary>
    /// This response implements the free-spin info and free-spin SKU response interfaces, so shared
    /// handlers can consume it as well as Slot366 code.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366MaasFreeSpinResponse: IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        [JsonProperty("gameField")]
        public GameField GameField { get; set; }

        [JsonProperty("userInfo")]
        public MaasUserStatus UserBalance { get; set; }

        [JsonProperty("wins")]
        public WinInfo WinInfo { get; set; }

        [JsonProperty("freespins")]
        public FreeSpinsDto FreeSpins { get; set; }

        /// <summary>
        /// The key here is "freespinWon". The spin response spells its equivalent "freeSpinWon", so
        /// each class maps its own spelling.
        /// </summary>
        [JsonProperty("freespinWon")]
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }

        [JsonProperty("nextRoute")]
        public NextRouteModel Route { get; set; }

        [JsonProperty("combinations")]
        public Combinations Combinations { get; set; }

        [JsonProperty("winType")]
        public WinTypeModel WinType { get; set; }

        /// <summary>
        /// The accumulated win uses the VellaTix type. The start-game response uses a Slot332 type
        /// under the same key.
        /// </summary>
        [JsonProperty("accumulatedWin")]
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }

        /// <summary>
        /// Progress here is a ProgressStateDto, whereas the spin and start-game responses map
        /// "iconsProgress" to Slot366ProgressDto.
        /// </summary>
        [JsonProperty("iconsProgress")]
        public ProgressStateDto Progressions { get; set; }

        [JsonProperty("nextSkuReward")]
        public SkuRewardData NextSkuReward { get; set; }

        [JsonProperty("finishedSkuReward")]
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
