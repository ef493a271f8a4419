/*
 * Locates sticky cash icons for respins from the current server response. Each lookup reads the
 * view reels from the latest spin response or, when there is none yet, from the start-game
 * response transposed so both are indexed by reel and then line. GetStickyIcons finds every cell
 * holding a cash icon id. The "new" variants narrow this to the NewStickyIcons positions of the
 * current spin.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky
{
    public class Slot367StickyIconProvider : ISlot367StickyIconProvider
    {
        private readonly IResponseProvider<Slot367MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot367IconsConfig _slotConfig;

        public Slot367StickyIconProvider(IResponseProvider<Slot367MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
            Slot367IconsConfig slotConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _slotConfig = slotConfig;
        }

        public IList<IconIndex> GetStickyIcons()
        {
            var viewReel = GetViewReelsModel();
           return viewReel.Find(_slotConfig.CashIconIds);
        }

        public IconIndex GetStickyIcon(int reelIndex, int lineIndex)
        {
            var viewReel = GetViewReelsModel();
            // Builds the IconIndex straight from the cell at that reel and line, whatever icon it
            // holds, without checking for a cash id.
            return new IconIndex(reelIndex, lineIndex, viewReel[reelIndex][lineIndex], true); 
        }

        /// <summary>
        /// Maps server positions to Points with X as reel and Y as line, matching the comparison in
        /// GetNewStickyIconsIndexes; a missing block or position list yields an empty list. It
        /// reads only the spin response, with no start-game fallback.
        /// </summary>
        public IEnumerable<Point> GetNewStickyIcons() => _spinResponseProvider.Current.NewStickyIcons?.Positions?.Select(x => new Point(x.X, x.Y))?.ToList() ?? new List<Point>();

        public bool IsNewLandedIcon(Point position) => GetNewStickyIcons().Any(p => p.X == position.X && p.Y == position.Y);
       

        public IList<IconIndex> GetNewStickyIconsIndexes()
        {
            var newSticky = _spinResponseProvider.Current.NewStickyIcons?.Positions;
            
            // No new positions means no new sticky icons, even when cash icons are already on the
            // reels.
            if (newSticky.IsNullOrEmpty())
                return new List<IconIndex>();

            // Keeps cash cells whose reel and line match a new position; a new position without a
            // cash icon on it is dropped.
            return GetStickyIcons()
                .Where(s => newSticky.Any(ns => ns.X == s.Reel && ns.Y == s.Line))
                .ToList();
        }

        private List<List<int>> GetViewReelsModel() => _spinResponseProvider.Current == null
            ? ViewReelsExtensions.Transpose(_startGameResponseProvider.Current.ViewReels)
            : _spinResponseProvider.Current.ViewReels;
    }
}
