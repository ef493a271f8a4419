/*
 * Supplies the sticky icons for re-spins. When a spin response exists, the sticky icons are its
 * new-sticky positions, each paired with the icon id at that spot in the spin's view reels.
 * Without a spin response, the start-game reels are transposed and searched for the re-spin
 * scatter and multiplier icon ids taken from config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Providers.ReSpins
{
    
    public class Slot390StickyIconProvider : ISlot390StickyIconProvider
    {
        private readonly IResponseProvider<Slot390MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly Slot390IconsConfig _iconsConfig;

        public Slot390StickyIconProvider(IResponseProvider<Slot390MaasSpinModel> spinResponseProvider, IResponseProvider<Slot390StartGameModel> startGameResponseProvider, Slot390IconsConfig slotConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = slotConfig;
        }

        public IList<IconIndex> GetStickyIcons()
        {
            return _spinResponseProvider.Current != null
                ? GetStickyIconsAsIconIndexes()
                : GetViewReelsModel().Find(_iconsConfig.RsScatterIconIds.Union(_iconsConfig.RsMultiplierIconIds).ToList());
        }

        public IconIndex GetStickyIcon(int reelIndex, int lineIndex)
        {
            // The reels are indexed [reel][line]. An out-of-range position throws
            // ArgumentOutOfRangeException.
            return new IconIndex(reelIndex, lineIndex, GetViewReelsModel()[reelIndex][lineIndex], true);
        }

        public IEnumerable<Point> GetNewStickyIcons()
        {
            // This requires a spin response. A missing NewStickyIcons block or position list
            // yields an empty list.
            var response = _spinResponseProvider.Current;
            return response.NewStickyIcons?.Positions?.Select(x => new Point(x.X, x.Y)).ToList() ?? new List<Point>();
        }

        private List<List<int>> GetViewReelsModel()
        {
            return _spinResponseProvider.Current == null
                ? ViewReelsExtensions.Transpose(_startGameResponseProvider.Current.ViewReels)
                : _spinResponseProvider.Current.ViewReels;
        }

        private IList<IconIndex> GetStickyIconsAsIconIndexes()
        {
            return GetNewStickyIcons().Select(x => GetStickyIcon(x.X, x.Y)).ToList();
        }
    }
}
