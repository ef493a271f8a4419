/*
 * Places one sticky overlay for a grid position. It reads the icon at that position from the
 * current response, and if that icon is one of the configured sticky icons it creates a UI
 * control, moves it to the matching view position and registers it in the holder. Decorators in
 * the same folder wrap this class and add steps after it runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature.Processor;

public class Slot320StickyIconProcessor : ISlot290StickyIconProcessor
{
    private readonly Slot320StickyIconFactory _iconsFactory;
    private readonly ISlot320StickyIconConfig _stickyIconConfig;
    private readonly Slot320StickyIconsHolder _iconHolder;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320StickyIconViewPositionProvider _positionProvider;

    public Slot320StickyIconProcessor(IResponseProvider<SpinResponse> responseProvider, Slot320StickyIconFactory iconsFactory, 
        ISlot320StickyIconConfig stickyIconConfig, Slot320StickyIconsHolder iconHolder, 
        Slot320StickyIconViewPositionProvider positionProvider)
    {
        _responseProvider = responseProvider;
        _iconsFactory = iconsFactory;
        _stickyIconConfig = stickyIconConfig;
        _iconHolder = iconHolder;
        _positionProvider = positionProvider;
    }

    public async Task ProcessIconAsync(Point position, CancellationToken token)
    {
        // Position.X selects the reel (column) and Position.Y selects the row, matching how
        // ViewReels is indexed.
        var fixedIcon = _responseProvider.Current.ViewReels[position.X][position.Y];
        if (_stickyIconConfig.StickyIcons.Contains(fixedIcon))
        {
            var icon = await _iconsFactory.CreateIconAsync(token);
            // The position is set before the control is handed to the holder, which adds it to the
            // scene.
            icon.TransformModel.Position = _positionProvider.GetIconPosition(position);
            // Registering uses the holder's indexer, so an icon already stored at this position is
            // replaced in the map.
            _iconHolder.AddIcon(icon, position);
        }
    }
}
