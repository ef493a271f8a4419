/*
 * Reads sticky cash icon data from the latest view reels. It uses the spin response when one
 * exists and falls back to the start-game response otherwise. It returns cash icon positions with
 * colour ids from the respin provider, the icon at a single position, and the new sticky positions
 * listed in the spin response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Sticky
{
    public class Slot336StickyIconsProvider
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;
        private readonly ISlot336MaasReSpinProvider _reSpinProvider;

        public Slot336StickyIconsProvider(IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
                                          IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
                                          ISlot336CashIconsConfig cashIconsConfig,
                                          ISlot336MaasReSpinProvider reSpinProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _cashIconsConfig = cashIconsConfig;
            _reSpinProvider = reSpinProvider;
        }

        public IEnumerable<Slot336CashIconInfo> GetStickyIcons()
        {
            // Select is deferred, so the colour lookup runs on each enumeration, against whatever
            // the respin provider holds at that moment.
            return GetViewReelsModel()
                .Find(_cashIconsConfig.CashIconIds)
                .Select(x => new Slot336CashIconInfo(new Point(x.Reel, x.Line), _reSpinProvider.GetColorIdByIconIndex(x)));
        }

        public IconIndex GetStickyIcon(int reelIndex, int lineIndex)
        {
            // The model is indexed reel first, then line, matching Point(X = reel, Y = line) used
            // in the icon infos.
            int iconId = GetViewReelsModel()[reelIndex][lineIndex];
            return new IconIndex(reelIndex, lineIndex, iconId);
        }

        public IEnumerable<Slot336CashIconInfo> GetNewStickyIcons()
        {
            // When NewStickyIcons or its Positions is null, an empty list is returned rather than
            // null, and every entry gets colour id 0.
            return _spinResponseProvider.Current.NewStickyIcons?
                .Positions?
                .Select(x => new Slot336CashIconInfo(new Point(x.X, x.Y), 0))
                .ToList() ?? new List<Slot336CashIconInfo>();
        }

        /// <summary>
        /// The start-game reels are transposed so that both sources come out indexed reel first;
        /// the spin response is used as it is.
        /// </summary>
        private List<List<int>> GetViewReelsModel()
        {
            return _spinResponseProvider.Current != null ?
                _spinResponseProvider.Current.ViewReels :
                ViewReelsExtensions.Transpose(_startGameResponseProvider.Current.ViewReels);
        }
    }
}
