/*
 * Result of a free-spin request, returned by Slot376MaasApi.FreeSpinAsync. It combines shared MaaS
 * types (game field, balance, win info, route, combinations) with Slot376 feature data and with
 * types taken from VellaTix and Slot366. Implementing IFreeSpinInfoContainableResponse and
 * IFreeSpinsSkuDataResponse lets code typed on those interfaces accept it without knowing this
 * slot.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376MaasFreeSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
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
        public Slot376BetProgressionDto WildReelsByBet { get; set; }
        public Slot376MysteryIconReplacementDto MysteryIcon { get; set; }
        public Slot376FreeSpinsModeDto FreeSpinMode { get; set; }
        public Slot366ProgressDto Progressions { get; set; }
        /// <summary>
        /// Green multiplier and red free-spin data also appear in the start-game response, but the
        /// plain spin response has neither.
        /// </summary>
        public Slot376FreeSpinGreenMultiplierDto GreenMultiplier { get; set; }
        public Slot376RedFreeSpinDto RedFreeSpinData { get; set; }
        /// <summary>
        /// Two SKU reward entries of the shared SkuRewardData type: the next one and the finished
        /// one.
        /// </summary>
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
        /// <summary>
        /// Social jackpot results are carried only by this free-spin response, not by the spin or
        /// start-game responses.
        /// </summary>
        public Slot376SocialJackpotDto SocialJackpot { get; set; }
        /// <summary>
        /// FsRetrigger has no counterpart in the spin response, so retrigger mode changes reach the
        /// client only through free spins.
        /// </summary>
        public Slot376FreeSpinRetriggerData FsRetrigger { get; set; }
    }
}
