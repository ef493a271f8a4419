/*
 * Keeps temporary sticky icons for the current spin response. It picks the response's dynamic
 * icons whose drawable index is in the configured list, has the loader create controls for them,
 * and records each control under its position index. DisposeStickyObjects, which Dispose also
 * calls, detaches the recorded controls from their parent nodes and clears the record, so the next
 * StickIconsAsync starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
namespace TelmeRia.Slot.Slot.Slot292.StickyIcons;

public class Slot292TemporaryStickyIconsController : IDisposable
{
    private readonly ISlot292StickyIconsLoader _stickyIconsLoader;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlotIconPositionIndexProvider _positionIndexProvider;
    private readonly List<int> _stickyIconIndexes;

    private readonly Dictionary<int, Slot292StickyIconUiControl> _stickyIconsByPosition = new();
    private readonly Lazy<int> _reelsCount;

    public Slot292TemporaryStickyIconsController(
        ISlot292StickyIconsLoader stickyIconsLoader,
        IResponseProvider<SpinResponse> responseProvider,
        ISlotIconPositionIndexProvider positionIndexProvider,
        IMultiReelEngine multiReelEngine,
        Slot292TemporaryStickyIconsConfig temporaryStickyIconsConfig)
    {
        _stickyIconsLoader = stickyIconsLoader;
        _responseProvider = responseProvider;
        _positionIndexProvider = positionIndexProvider;
        _stickyIconIndexes = temporaryStickyIconsConfig.TemporaryIconIds;
        // The reel count is read from the first reel engine on first use, which is when the first
        // position index is computed.
        _reelsCount = new Lazy<int>(() => multiReelEngine.ReelEngines.FirstOrDefault().ReelConfig.ReelCount);
    }

    public async Task StickIconsAsync(CancellationToken token, string state = "transition")
    {
        IList<IconIndex> indexesToStick = GetIndexesToStick();

        // There is nothing to load when no configured icon appears in the response.
        if (indexesToStick.IsNullOrEmpty())
        {
            return;
        }

        await LoadAndSaveStickyObjectsAsync(indexesToStick, token)
            .WithCancellation(token);
    }

    private async Task LoadAndSaveStickyObjectsAsync(
        IList<IconIndex> iconIndexList, CancellationToken token)
    {
        var stickyIconObjects = 
            await _stickyIconsLoader.LoadAdditionalStickyIconsAsync<Slot292StickyIconUiControl>(iconIndexList, token)
                .WithCancellation(token);

        SaveStickyIcons(iconIndexList, stickyIconObjects);
    }

    private IList<IconIndex> GetIndexesToStick()
    {
        // Uses whatever response the provider holds at the moment of the call.
        return _responseProvider.Current.GetDynamicIconIndexes()
            .Where(i => _stickyIconIndexes.Contains(i.DrawableIndex))
            .ToList();
    }

    private void SaveStickyIcons(IList<IconIndex> positionIndexList, List<Slot292StickyIconUiControl> stickyIconObjects)
    {
        // The loop runs over the returned controls, so an empty list, such as the loader returns
        // after catching a cancellation, records nothing.
        for (var i = 0; i < stickyIconObjects.Count; i++)
        {
            var positionIndex = _positionIndexProvider.GetIconPositionIndex(
                positionIndexList[i].Reel,
                positionIndexList[i].Line,
                _reelsCount.Value);

            // Add throws on a position that is already recorded, so earlier icons must be cleared
            // with DisposeStickyObjects before icons are stuck at the same cell again.
            _stickyIconsByPosition.Add(positionIndex, stickyIconObjects[i]);
        }
    }

    public void Dispose()
    {
        DisposeStickyObjects();
    }

    public void DisposeStickyObjects()
    {
        if (!_stickyIconsByPosition.IsNullOrEmpty())
        {
            // Controls whose parent is not a ContainerNode are not detached, but they are still
            // dropped from the record.
            _stickyIconsByPosition.ForEach(i => (i.Value.Parent as ContainerNode)?.RemoveChild(i.Value));
            _stickyIconsByPosition.Clear();
        }
    }
}
