/*
 * Turns one reel position into a sticky icon when the current spin response shows a configured
 * sticky symbol there. The public overload looks the symbol id up in the config and does nothing
 * when it is absent. The private overload builds the positioned-item info, awaits the factory for
 * a UI control and places it on the reel grid. It then records the icon in the icons holder and
 * registers its node with the idle synchronizer, so the node's state machine follows shared
 * events.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Synchronization;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconProcessor : ISlot290StickyIconProcessor
    {
        private readonly IReelEngine _reelEngine;
        private readonly Slot290IconIdleSynchronizer _synchronizer;
        private readonly Slot290StickyIconsFactory _iconsFactory;
        private readonly Slot290StickyIconConfig _stickyIconConfig;
        private readonly Slot290StickyIconsHolder _iconHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot290StickyIconProcessor(
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            Slot290IconIdleSynchronizer synchronizer,
            Slot290StickyIconsFactory iconsFactory,
            Slot290StickyIconConfig stickyIconConfig,
            Slot290StickyIconsHolder iconHolder)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _synchronizer = synchronizer;
            _iconsFactory = iconsFactory;
            _stickyIconConfig = stickyIconConfig;
            _iconHolder = iconHolder;
        }

        public Task ProcessIconAsync(Point position, CancellationToken token)
        {
            // Point X indexes the reel and Y the row within that reel.
            var iconId = _responseProvider.Current.ViewReels[position.X][position.Y];
            
            // A non-sticky symbol returns a completed task, so callers can await every position
            // the same way.
            return _stickyIconConfig.Icons.ContainsKey(iconId) 
                ? ProcessIconAsync(_stickyIconConfig.Icons[iconId], position, token) 
                : Task.CompletedTask;
        }

        private async Task ProcessIconAsync(Slot290StickyIconItem iconConfig, Point position, CancellationToken token)
        {
            var iconId = _responseProvider.Current.ViewReels[position.X][position.Y];
            // Width and Height come from the config; the holder treats them as counts of reels and
            // rows when deciding which neighbouring cells the icon covers.
            var iconSize = new Size(iconConfig.Width, iconConfig.Height);
            var iconData = new Slot280PositionedItemInfo()
            {
                ItemId = iconId,
                Size = iconSize,
                Position = position
            };
            var icon = await _iconsFactory.CreateIconAsync(iconData, token);
            
            // The pixel offset is the grid index times the symbol size: with a 200 by 150 symbol,
            // position (2, 1) lands at (400, 150).
            var symbolSize = _reelEngine.ReelConfig.SymbolSize;
            icon.TransformModel.Position = new Vector2D(
                symbolSize.X * position.X, 
                symbolSize.Y * position.Y);
            
            // The holder first adds the node to the scene, and only then does the synchronizer
            // start forwarding shared state events to it.
            _iconHolder.AddIcon(icon, position, iconSize);
            _synchronizer.Synchronise(icon.Node);
        }
    }
}
