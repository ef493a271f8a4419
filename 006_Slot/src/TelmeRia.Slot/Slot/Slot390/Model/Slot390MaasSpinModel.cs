/*
 * Plain data holder for slot 390's responses. It implements the shared response interfaces for
 * route, view reels, win lines, win amount, extra win type and balance, so generic components can
 * read it through those interfaces. Its other properties carry the slot's own feature state: free
 * spin and respin counts, bowl milestones, locked rows, replacements, multipliers, jackpots and
 * wheel prizes. No property has an initializer, so anything a response lacks stays null or zero.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Progression;

namespace TelmeRia.Slot.Slot.Slot390.Model
{
    /// <summary>
    /// Model for spin, free spin, respin and mini game responses
    /// </summary>
    public class Slot390MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
    {
        /// <summary>
        /// Exposed to shared code through IRouteResponse.
        /// </summary>
        public string NextRoute { get; set; }
        public List<List<int>> ViewReels { get; set; }
        public List<Line> WinLines { get; set; }
        public long WinAmount { get; set; }
        public ExtraWinType WinType { get; set; }
        public long BalanceInCoins { get; set; }
        public long Bet { get; set; }
        public int CurrentFreeSpinCount { get; set; }
        public int TotalFreeSpinCount { get; set; }
        public bool IsAnyFreeSpins { get; set; }
        public int NewFreeSpinCount { get; set; }
        public long FreeSpinAccumulatedWin { get; set; }
        public long AccumulatedWin { get; set; }
        public int ReSpinCount { get; set; }
        public int ReSpinTotalAmount { get; set; }
        /// <summary>
        /// A plain int, so any mode id arrives unchecked.
        /// </summary>
        public int RespinMode { get; set; }
        /// <summary>
        /// Holds one progression per bowl colour; it is null when a response carries no milestones.
        /// </summary>
        public Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        /// <summary>
        /// Uses the bowl progression shape for the thresholds of the respin rows.
        /// </summary>
        public Slot390MilestoneBowlProgressionModel RespinRowThresholds { get; set; }
        /// <summary>
        /// Null when the response has no locked rows; readers have to check before they iterate.
        /// </summary>
        public List<Slot390LockedRowsModel> LockedRows { get; set; }
        public SlotMysteryIconReplacementsModel MysteryIconReplacements { get; set; }
        public Slot354NewStickyIconsModel NewStickyIcons { get; set; }
        public Dictionary<string, int> JackpotCounters { get; set; }
        public List<Slot390GreenMultiplierDto> GreenMultipliers { get; set; }
        public Dictionary<int, int> RowMultipliers { get; set; }
        public Slot390WheelPrizesDto WheelPrizes { get; set; }
        public Slot390WheelPrizeWonDto WheelPrizeWon { get; set; }
        public Slot367SocialJackpot SocialJackpot { get; set; }
    }
}
