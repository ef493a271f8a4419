/*
 * Works out where slot 354's sticky icons stand. If a spin response exists, the spin's
 * NewStickyIcons positions are turned into icon indexes, with each id read from the spin's view
 * reels. Otherwise the start game's view reels are searched for cash and scatter wheel icons.
 * GetViewReelsModel gives both cases the same [reel][line] indexing.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    /// <summary>
    /// Slot 354's sticky icons (as Slot390StickyIconProvider): those the last spin made sticky (its new sticky icons), or
    /// before a spin the cash and scatter wheel icons of the start's reels.
    /// </summary>
    public class Slot354StickyIconProvider : ISlot354StickyIconProvider
    {
        private readonly IResponseProvider<Slot354MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot354MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot354IconsConfig _iconsConfig;

        public Slot354StickyIconProvider(IResponseProvider<Slot354MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot354MaasStartGameModel> startGameResponseProvider, Slot354IconsConfig iconsConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
        }

        public IList<IconIndex> GetStickyIcons()
        {
            // In the start case, Union drops duplicates. With CashIcons {10, 11} and a wheel id of
            // 12, the search runs for {10, 11, 12}, and a wheel id already among the cash icons is
            // searched for once.
            return _spinResponseProvider.Current != null
                ? GetNewStickyIcons().Select(x => GetStickyIcon(x.X, x.Y)).ToList()
                : GetViewReelsModel().Find(_iconsConfig.CashIcons.Union(new[] { _iconsConfig.ScatterWheelIconId }).ToList());
        }

        /// <summary>
        /// A point's X is the reel and Y the line. The id is whatever the current view reels hold
        /// at [reelIndex][lineIndex], so an index out of range throws.
        /// </summary>
        public IconIndex GetStickyIcon(int reelIndex, int lineIndex)
        {
            return new IconIndex(reelIndex, lineIndex, GetViewReelsModel()[reelIndex][lineIndex], true);
        }

        /// <summary>
        /// Missing new sticky icons or a missing Positions list give an empty list, so callers can
        /// enumerate the result without a null check.
        /// </summary>
        public IEnumerable<Point> GetNewStickyIcons()
        {
            var stickyIcons = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.NewStickyIcons
                : _startGameResponseProvider.Current?.NewStickyIcons;
            return stickyIcons?.Positions?.ToList() ?? new List<Point>();
        }

        /// <summary>
        /// The start game's reels are transposed so they can be indexed [reel][line] like the
        /// spin's. This needs a start game response when there is no spin response.
        /// </summary>
        private List<List<int>> GetViewReelsModel()
        {
            return _spinResponseProvider.Current == null
                ? ViewReelsExtensions.Transpose(_startGameResponseProvider.Current.ViewReels)
                : _spinResponseProvider.Current.ViewReels;
        }
    }
}
