/*
 * Scans the visible reel data for jackpot, cash, multiplier and sticky icons and turns the hits
 * into win values. Each element of the outer list is searched with Find, and the hits are
 * flattened into one list of icon positions. The cash win sums the price of each cash or sticky
 * icon from the start-game response, multiplied by the current bet feature value. The multiplier
 * comes from the paytable row of the first multiplier icon found, with 1 as the fallback.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot305.Jackpot;


namespace TelmeRia.Slot.Slot.Slot317.Jackpot {
    
    internal class Slot317IconsExtractor : ISlot317IconsExtractor, ISlot305JackpotIconsExtractor {
        
        protected readonly IList<int> StickyIconsIds;
        
        private readonly IList<int> _allStickyIconsIds;
        
        private readonly Slot317BonusReelConfig _bonusReelConfig;
        
        protected readonly GameFeatureManager BetManager;
        
        protected readonly IStartGameResponseProvider StartGameResponseProvider;
        
        protected readonly JackpotIconsProvider JackpotIconsProvider;
        
        private const int DefaultMultiplier = 1;
        
        public Slot317IconsExtractor(
        IList<int> allStickyIconsIds, 
        IList<int> stickyIconsIds, 
        Slot317BonusReelConfig bonusReelConfig, 
        GameFeatureManager betManager, 
        IStartGameResponseProvider startGameResponseProvider, 
        JackpotIconsProvider jackpotIconsProvider) {
            this.StickyIconsIds = stickyIconsIds;
            this._bonusReelConfig = bonusReelConfig;
            this.BetManager = betManager;
            this.StartGameResponseProvider = startGameResponseProvider;
            this.JackpotIconsProvider = jackpotIconsProvider;
            this._allStickyIconsIds = allStickyIconsIds;
        }
        
        public IList<IconIndex> ExtractJackpotIcons(List<List<List<int>>> viewReels) {
            IList<int> icons = this.JackpotIconsProvider.JackpotIcons;
            // Hits from every outer element are flattened and then ordered by jackpot id, highest
            // first. Ties keep their scan order because OrderByDescending is a stable sort.
            return viewReels.Select(x => x.Find(icons)).SelectMany(x => x).OrderByDescending(x => this.JackpotIconsProvider.GetJackpotId(x.DrawableIndex)).ToList();
        }
        
        protected IList<IconIndex> ExtractCashIcons(List<List<List<int>>> viewReels) {
            // Sticky icons are priced together with the bonus reel's cash icons.
            List<int> icons = _bonusReelConfig.CashIconsIds.Concat(StickyIconsIds).ToList();
            return viewReels.Select(x => x.Find(icons)).SelectMany(x => x).ToList();
        }
        
        private IList<IconIndex> ExtractMultiplierIcons(List<List<List<int>>> viewReels) {
            return viewReels.Select(x => x.Find(this._bonusReelConfig.MultiplierIconsIds)).SelectMany(x => x).ToList();
        }
        
        public IList<IconIndex> ExtractStickyIcons(List<List<List<int>>> viewReels) {
            return viewReels.Select(x => x.Find(this._allStickyIconsIds)).SelectMany(x => x).ToList();
        }
        
        public double GetWinFromCashIcons(List<List<List<int>>> viewReels) {
            // Example: two cash icons priced 2 and 5 with a feature value of 10 give 2*10 + 5*10 =
            // 70. With no cash icons the sum is 0.
            return ExtractCashIcons(viewReels).Sum(x => this.StartGameResponseProvider.Response.GetIconPrice(x.DrawableIndex) * this.BetManager.FeatureValue);
        }
        
        public int GetMultiplierFromIcons(List<List<List<int>>> viewReels) {
            var icons = ExtractMultiplierIcons(viewReels);
            if (!icons.Any()) {
                return DefaultMultiplier;
            }
            // Only the first multiplier icon in scan order counts. Any others are ignored, so
            // multipliers never stack.
            return GetMultiplier(icons.First().DrawableIndex);
        }
        
        private int GetMultiplier(int iconId) {
            PayTableItem payRow;
            if (!this.StartGameResponseProvider.Response.Paytable.TryGetValue(iconId, out payRow)) {
                return DefaultMultiplier;
            }
            // The first prize of the paytable row is cast to int. An empty prize list yields 0
            // through FirstOrDefault, not the default multiplier of 1.
            return (int)payRow.Prizes.FirstOrDefault();
        }
    }
}
