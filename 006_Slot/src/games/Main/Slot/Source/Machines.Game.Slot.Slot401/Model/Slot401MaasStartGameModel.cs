using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Model;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot401.Model
{
    /// <summary>
    /// Start-game response model for slot 401. It carries balance, bets, view reels, pay table,
    /// free-spin and respin state, restored sticky icons and jackpots. It exposes them through the
    /// interfaces the shared start-game flow reads.
    /// </summary>
    public class Slot401MaasStartGameModel : 
        IUserBalanceResponse,
        IViewReelsResponse,
        ICommunalJackpotBonusProvider,
        IStartGameRoutResponse,
        IRouteResponse
    {
        public string NextRoute { get; set; }
        
        public long BalanceInCoins { get; set; }
        
        public double AverageBet { get; set; }
        
        public bool IsAnyFreeSpins { get; set; }
        
        public IList<long> Bets { get; set; }
        
        public DynamicMaxBetModel DynamicMaxBet { get; set; }
        
        public long LastBet { get; set; }
        
        public IList<long> EligibleBets { get; set; }
        
        public List<List<int>> ViewReels { get; set; }
        
        public long AccumulatedWin { get; set; }
        public List<Slot401PaytableItem> PayTable { get; set; }
        public int TotalFreeSpinAmount { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot401MysteryIcon MysteryIcon { get; set; }
        public Slot401RespinsCounterDto Respins { get; set; }
        /// <summary>
        /// Same type as the spin model's RestoredStickyIcons.
        /// </summary>
        public Slot355StickyIconsModel RestoredStickyIcons { get; set; }
        
        /// <summary>
        /// Same dictionary shape as the spin model's ReSpinStickyIconReplacements.
        /// </summary>
        public Dictionary<KeyValuePair<int,int>, int> ReSpinStickyIconReplacements { get; set; }
        
        public Slot336MaasJackpots Jackpots { get; set; }
        
        public Slot332AccumulatedWin ReSpinAccumulatedWin { get; set; }
        
        /// <summary>
        /// Exposed for ICommunalJackpotBonusProvider, which this class implements.
        /// </summary>
        public CommunalJackpotsBonusModel CommunalJackpotsBonusModel { get; set; }
        
    }
}
