/*
 * Turns a grid cell into a sticky UI icon when the icon id stored for it in the response's
 * ViewReels is a sticky id and the cell is not already held. It creates the icon through the
 * factory, places it using the position provider, registers it in the shared holder and empties
 * the matching view reel cell. Any other cell yields null, which callers must expect.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    internal class Slot339StickyIconInitializer
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly Slot339StickyIconFactory _iconsFactory;
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly Slot339StickyIconPositionProvider _positionProvider;
        private readonly Slot339StickyIconsHolder _iconHolder;

        //Consturctor
        public Slot339StickyIconInitializer(
            IResponseProvider<SpinResponse> responseProvider,
            Slot339ViewReelsController viewReelsController,
            Slot339StickyIconFactory iconsFactory,
            Slot339IconsConfig iconsConfig,
            Slot339StickyIconPositionProvider positionProvider,
            Slot339StickyIconsHolder iconHolder)
        {
            _responseProvider = responseProvider;
            _viewReelsController = viewReelsController;
            _iconsFactory = iconsFactory;
            _iconsConfig = iconsConfig;
            _positionProvider = positionProvider;
            _iconHolder = iconHolder;
        }

        //External workflow
        public async Task<Slot339StickyIconUIControl> CreateIconAsync(int engineIndex, Point position, CancellationToken token)
        {
            // ViewReels is read as [X][Y], so X is the reel and Y the line.
            var iconIndex = GetIconIndex(position);
            //Check do we have this icon as sticky icon, and we don't have it previously
            if (_iconsConfig.StickyIconIds.Contains(iconIndex) && !_iconHolder.ContainsIcon(position))
            {
                //Create sticky icon
                var icon = await _iconsFactory.CreateIconAsync(iconIndex, token);

                //Place the sticky icon
                icon.TransformModel.Position = _positionProvider.GetIconPosition(engineIndex, position);

                //Add icon to view icons stack
                _iconHolder.AddIcon(icon, position);
                // Uses the same line+4 engine offset as the plus-one processor, so the reel cell
                // behind the new sticky icon is set empty.
                _viewReelsController.SetEmptyIcon(position.Y + 4, position.X);
                return icon;
            }
            //Return null in others cases
            return null;
        }

        //Helpers
        private int GetIconIndex(Point position)
        {
            return _responseProvider.Current.ViewReels[position.X][position.Y];
        }
    }
}
