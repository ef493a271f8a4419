/*
 * Spin response model for slot 401. It exposes the route, reels, win, balance and bet data read
 * through the shared response interfaces. It also carries feature data for free spins, tall wilds,
 * respins, sticky icons and the social jackpot.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot401.Api.Dto;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot401.Model
{
    public class Slot401MaasSpinModel :
        IBaseMaasResponse,
        IExtraWinResponse,
        IRouteResponse,
        IViewReelsResponse,
        IWinAmountResponse,
        IWinLinesResponse,
        IUserBalanceResponse
    {
        public string NextRoute { get; set; }
        
        public GameField GameField { get; set; }
        /// <summary>
        /// Indexed by reel, then row. The tall-wild controller reads it through GetPosition and
        /// GetIndex to find row 1 of each wild reel.
        /// </summary>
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
        
        public double AverageBet { get; set; }
        
        public long FreeSpinAccumulatedWin { get; set; }
        public Dictionary<int, int> FreeSpinSymbolFeatureActive { get; set; }
        public Slot401MysteryIcon MysteryIcon { get; set; }
        
        /// <summary>
        /// Reel indexes for the tall-wild feature. The sticky tall wild controller places one
        /// control per entry and uses each as a dictionary key, so a repeated index ends that
        /// animation early.
        /// </summary>
        public List<int> FreeSpinTallWildSymbolFeatureActive { get; set; }
        
        public List<KeyValuePair<int, int>> ScatIconsFeatureActive { get; set; }
        
        public Slot401RespinsWonDto RespinsWon { get; set; }
        
        public Slot401RespinsCounterDto Respins { get; set; }
        
        /// <summary>
        /// The initial, new, restored and jackpot-replaced sticky icon sets all reuse
        /// Slot355StickyIconsModel.
        /// </summary>
        public Slot355StickyIconsModel InitialStickyIcons { get; set; }
        public Slot355StickyIconsModel ReSpinsNewStickyIcons { get; set; }
        public Slot355StickyIconsModel RestoredStickyIcons { get; set; }
        
        /// <summary>
        /// Keyed by a pair of ints. The start-game model uses the same shape, so a restored game
        /// can carry these replacements over.
        /// </summary>
        public Dictionary<KeyValuePair<int,int>, int> ReSpinStickyIconReplacements { get; set; }

        public Slot332AccumulatedWin ReSpinAccumulatedWin { get; set; }
        
        public Slot355StickyIconsModel ReSpinsMajorJackpotReplacedIcons { get; set; }
        
        public Slot379SocialJackpotDto SocialJackpot { get; set; }
    }
}
