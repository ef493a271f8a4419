/*
 * Defines the JSON response for the start route. It carries the initial game field, the route, the
 * bet lists and current bet, the balance and user status, free spins, the accumulated win, jackpot
 * and respin state, first-open and buy-bonus feature data, and the social jackpot bonus. Several
 * shared interfaces are implemented, so generic first-open, buy-bonus, user-status and typed-bet
 * handlers can read it. OptIn serialization limits reading to members marked JsonProperty.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Slot.BuyBonus.Service.StartGame;
using TelmeRia.Shared.Slot.FirstOpen.Dto;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.API.Model.UserInfo;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame
{
    [JsonObject(MemberSerialization.OptIn)]
    public class Slot366MaasStartGameResponse: IFirstOpenResponse, IBuyBonusStartGameResponse, IMaasUserStatus,
        ITypedBetResponse
    {
        [JsonProperty("gameField")]
        public GameField GameField { get; set; }

        [JsonProperty("nextRoute")]
        public NextRouteModel Route { get; set; }

        /// <summary>
        /// "bets" maps to MaasBetDto, while the separate "bet" key below maps to TypedBetDto.
        /// </summary>
        [JsonProperty("bets")]
        public MaasBetDto Bets { get; set; }

        /// <summary>
        /// "userInfo" fills the balance and "user" fills a separate UserStatus, so the two keys
        /// should not be confused.
        /// </summary>
        [JsonProperty("userInfo")]
        public MaasUserStatus UserBalance { get; set; }

        [JsonProperty("user")]
        public UserStatus UserStatus { get; set; }

        [JsonProperty("freespins")]
        public FreeSpinsDto FreeSpins { get; set; }

        [JsonProperty("accumulatedWin")]
        public Slot332AccumulatedWin AccumulatedWin { get; set; }

        [JsonProperty("socialJackpotInfo")]
        public Slot366SocialJackpotData SocialJackpotInfo { get; set; }

        /// <summary>
        /// Jackpots here use Slot336MaasJackpots, not the Slot336JackpotsData type used in the
        /// respin response.
        /// </summary>
        [JsonProperty("jackpots")]
        public Slot336MaasJackpots Jackpots { get; set; }

        /// <summary>
        /// The lowercase "respins" key maps to a pay-table type stored as ScatIcons. It is distinct
        /// from the "reSpins" key below.
        /// </summary>
        [JsonProperty("respins")]
        public Slot336MaasPayTable ScatIcons { get; set; }

        [JsonProperty("iconsProgress")]
        public Slot366ProgressDto Progressions { get; set; }

        /// <summary>
        /// "reSpins" fills the respin state, using the same type as the spin and respin responses.
        /// </summary>
        [JsonProperty("reSpins")]
        public Slot366MaasReSpins ReSpin { get; set; }
        
        [JsonProperty("greenReSpins")]
        public Slot366CollectScatDto GreenReSpin { get; set; }

        [JsonProperty("blueReSpins")]
        public Slot366SplitScatDto BlueReSpin { get; set; }

        /// <summary>
        /// The social jackpot bonus is a separate key from "socialJackpotInfo" above and has its
        /// own type.
        /// </summary>
        [JsonProperty("socialJackpotBonus")]
        public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }

        [JsonProperty("firstOpenFeature")]
        public FirstOpenFeature FirstOpenFeature { get; set; }

        [JsonProperty("buyBonusFeature")]
        public BuyBonusStartGameDto BuyBonusFeature { get; set; }

        [JsonProperty("bet")]
        public TypedBetDto Bet { get; set; }
    }
}
