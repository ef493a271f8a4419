/*
 * Places sticky overlays for all new sticky icons at once and clears them all at the end. The
 * provider supplies only positions that the holder does not already contain, each position goes
 * through the processor chain, and the holder is the shared store for what is on screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickyIconsController
{
    private readonly ISlot290StickyIconProcessor _stickyIconProcessor;
    private readonly Slot320StickyIconsHolder _iconHolder;
    private readonly Slot320StickyIconsProvider _stickyIconsProvider;

    public Slot320StickyIconsController(ISlot290StickyIconProcessor stickyIconProcessor, Slot320StickyIconsHolder iconHolder,
        Slot320StickyIconsProvider stickyIconsProvider)
    {
        _stickyIconProcessor = stickyIconProcessor;
        _iconHolder = iconHolder;
        _stickyIconsProvider = stickyIconsProvider;
    }

    public async Task StickIconsAsync(CancellationToken token)
    {
        // The provider returns a lazily evaluated sequence, so the response and holder are read
        // while it is enumerated.
        var stickyIcons = _stickyIconsProvider.GetStickyIcons();
        if (!stickyIcons.IsNullOrEmpty())
        {
            await PlaceIconsAsync(stickyIcons, token);
        }
    }

    private Task PlaceIconsAsync(IEnumerable<IconIndex> icons, CancellationToken token)
    {
        // Every position's processor task is started before any is awaited, so icons are created
        // concurrently; each task receives the token.
        return Task.WhenAll(icons.Select(i => _stickyIconProcessor.ProcessIconAsync(i.AsPoint(), token))).WithCancellation(token);
    }

    public void RemoveStickedIcons()
    {
        // Removes the controls from the scene container and empties the position map.
        _iconHolder.ClearAll();
    }
}
