/*
 * Defines the JSON contract for the spin route. The request carries the bet and a GUID, and the
 * response carries wins, the field, free-spin award data, the route, bet values, balance, progress
 * and respin data. Unlike the free-spin and respin responses, this response implements no
 * interfaces.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin
{
    /// <summary>
    /// Only members marked JsonProperty are read, because serialization is OptIn.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366MaasSpinResponse
    {
        [JsonProperty("wins")]
        public WinInfo WinInfo { get; set; }

        [JsonProperty("gameField")]
        public GameField GameField { get; set; }

        [JsonProperty("freeSpinWon")]
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }

        [JsonProperty("combinations")]
        public Combinations Combinations { get; set; }

        [JsonProperty("winType")]
        public WinTypeModel WinType { get; set; }

        [JsonProperty("nextRoute")]
        public NextRouteModel Route { get; set; }

        /// <summary>
        /// The "betPerLine" value is stored in a property named Bet.
        /// </summary>
        [JsonProperty("betPerLine")]
        public long Bet { get; set; }

        /// <summary>
        /// The property is AverageBet, but the JSON key read is "avarageBet" exactly as written.
        /// </summary>
        [JsonProperty("avarageBet")]
        public long AverageBet { get; set; }

        [JsonProperty("userInfo")]
        public MaasUserStatus UserBalance { get; set; }

        [JsonProperty("freespins")]
        public FreeSpinsDto FreeSpins { get; set; }

        /// <summary>
        /// Progress uses Slot366ProgressDto, the same type as in the start-game response.
        /// </summary>
        [JsonProperty("iconsProgress")]
        public Slot366ProgressDto Progressions { get; set; }

        [JsonProperty("reSpins")]
        public Slot366MaasReSpins ReSpin { get; set; }

        [JsonProperty("stickyIconsOnReel")]
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }

        [JsonProperty("greenReSpins")]
        public Slot366CollectScatDto GreenReSpin { get; set; }

        [JsonProperty("blueReSpins")]
        public Slot366SplitScatDto BlueReSpin { get; set; }
    }

    /// <summary>
    /// The request DTO for "spin". SpinBet is written under the "bet" key, and the DTO
    /// configuration fills both members.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366SpinRequestDto: IGuidRequestDto
    {
        [JsonProperty("bet")]
        public long SpinBet { get; set; }

        [JsonProperty("requestGuid")]
        public string RequestGuid { get; set; }
    }
}
