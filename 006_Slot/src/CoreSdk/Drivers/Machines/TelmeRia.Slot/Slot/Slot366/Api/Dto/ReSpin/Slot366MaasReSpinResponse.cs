/*
 * Defines the JSON contract for the reSpin route: the response and a request that carries only a
 * requestGuid. The response holds the field, wins, route and balance, plus respin-specific data
 * such as sticky icons, green and blue respin data, social jackpot info and jackpots. It
 * implements the same free-spin interfaces as the free-spin response.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366MaasReSpinResponse: IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        [JsonProperty("gameField")]
        public GameField GameField { get; set; }

        /// <summary>
        /// The partly qualified name resolves through the enclosing TelmeRia.Slot.Slot namespace to
        /// the VellaTix WinInfo type.
        /// </summary>
        [JsonProperty("wins")]
        public VellaTix.Api.Dto.WinInfo WinInfo { get; set; }

        [JsonProperty("nextRoute")]
        public NextRouteModel Route { get; set; }

        [JsonProperty("combinations")]
        public Combinations Combinations { get; set; }

        [JsonProperty("userInfo")]
        public MaasUserStatus UserBalance { get; set; }

        [JsonProperty("winType")]
        public WinTypeModel WinType { get; set; }

        /// <summary>
        /// This maps the "reSpins" key. The start-game response has a separate, differently cased
        /// "respins" key for another type.
        /// </summary>
        [JsonProperty("reSpins")]
        public Slot366MaasReSpins ReSpin { get; set; }

        [JsonProperty("iconsProgress")]
        public ProgressStateDto Progressions { get; set; }

        /// <summary>
        /// Sticky icons use the Slot336 respin DTO type.
        /// </summary>
        [JsonProperty("stickyIconsOnReel")]
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }

        /// <summary>
        /// Green and blue respins are two separate keys, each with its own Slot366 DTO type.
        /// </summary>
        [JsonProperty("greenReSpins")]
        public Slot366CollectScatDto GreenReSpin { get; set; }

        [JsonProperty("blueReSpins")]
        public Slot366SplitScatDto BlueReSpin { get; set; }

        [JsonProperty("socialJackpotInfo")]
        public Slot366SocialJackpotData SocialJackpotInfo { get; set; }

        /// <summary>
        /// Jackpots here use Slot336JackpotsData, while the start-game response maps the same key
        /// to Slot336MaasJackpots.
        /// </summary>
        [JsonProperty("jackpots")]
        public Slot336JackpotsData Jackpots { get; set; }

        [JsonProperty("freespins")]
        public FreeSpinsDto FreeSpins { get; set; }

        [JsonProperty("nextSkuReward")]
        public SkuRewardData NextSkuReward { get; set; }

        [JsonProperty("finishedSkuReward")]
        public SkuRewardData FinishedSkuReward { get; set; }
    }

    /// <summary>
    /// The respin request carries only the GUID that the DTO configuration sets.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366ReSpinRequestDto: IGuidRequestDto
    {
        [JsonProperty("requestGuid")]
        public string RequestGuid { get; set; }
    }
}
