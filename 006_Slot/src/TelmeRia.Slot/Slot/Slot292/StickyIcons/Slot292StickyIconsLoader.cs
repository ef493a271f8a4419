/*
 * Creates sticky icon controls, places each over a reel cell and adds it to a holder node that is
 * found in the slot scene by name. LoadStickyIconsAsync takes draw indexes, turns them into reel
 * and line, and uses one default template for every icon. LoadAdditionalStickyIconsAsync takes
 * icon indexes and picks a template from each icon's drawable index. Both methods start all loads
 * at once. If a load is canceled, they remove the controls that had already finished from the
 * holder and return an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot270.StickyWatermarks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using TelmeRia.Core;
namespace TelmeRia.Slot.Slot.Slot292.StickyIcons;

public class Slot292StickyIconsLoader : ISlot292StickyIconsLoader
{
    private readonly ISlotUiControlFactory _uiControlFactory;
    private readonly IReelEngine _reelEngine;
    private readonly IGraphicsSlotParams _slotParams;
    private readonly ISlotSceneProvider _slotSceneProvider;
    private readonly ISlotIconsPositionProvider _iconsPositionProvider;
    /// <summary>
    /// The holder is looked up on first use, so the scene must exist by the time the first icon
    /// loads, not when the loader is constructed.
    /// </summary>
    private readonly Lazy<ContainerNode> _holder;

    private readonly string _holderName;
    private readonly string _iconTemplateName;
    private readonly int _defaultStickyIconId;

    public Slot292StickyIconsLoader(
        string holderName,
        string iconTemplateName,
        ISlotUiControlFactory uiControlFactory,
        IReelEngine reelEngine,
        IGraphicsSlotParams slotParams,
        ISlotSceneProvider slotSceneProvider,
        ISlotIconsPositionProvider iconsPositionProvider,
        Slot292StickyIconsConfig stickyIconsConfig)
    {
        _uiControlFactory = uiControlFactory;
        _reelEngine = reelEngine;
        _slotParams = slotParams;
        _slotSceneProvider = slotSceneProvider;
        _iconsPositionProvider = iconsPositionProvider;
        _holderName = holderName;
        _iconTemplateName = iconTemplateName;
        _defaultStickyIconId = stickyIconsConfig.DefaultStickyIconId;
        _holder = new Lazy<ContainerNode>(GetWatermarkHolder);
    }

    private ContainerNode GetWatermarkHolder()
    {
        return _slotSceneProvider.SlotScene.FindById<ContainerNode>(_holderName);
    }

    public async Task<List<T>> LoadStickyIconsAsync<T>(IList<int> iconDrawIndexList, CancellationToken token)
        where T : Slot292StickyIconUiControl
    {
        // ToList starts every load at once, and the list is kept so that the catch block can check
        // each task's status.
        var loadTasks = iconDrawIndexList.Select(i => LoadStickyObjectAsync<T>(i, token)).ToList();
        try
        {
            return (await Task.WhenAll(loadTasks)
                .WithCancellation(token)).ToList();
        }
        catch (OperationCanceledException)
        {
            // Only completed tasks are read, because Result on an unfinished task would block or
            // throw.
            loadTasks
                .Where(t => t.Status == TaskStatus.RanToCompletion)
                .ToList()
                .ForEach(t => _holder.Value?.RemoveChild(t.Result));
            return new List<T>();
        }
    }

    private async Task<T> LoadStickyObjectAsync<T>(int iconDrawIndex, CancellationToken token)
        where T : Slot292StickyIconUiControl
    {
        // Every icon here uses the default id; for example, template name Icon with id 3 gives
        // Icon3.
        var templateName = _iconTemplateName + $"{_defaultStickyIconId}";
        var stickyObject = await _uiControlFactory.CreateAndInitializeAsync<T>(token, templateName)
            .WithCancellation(token);
        
        // The flat draw index is split into reel and line using the reel count, and the Point just
        // carries the reel as X and the line as Y.
        var icon = iconDrawIndex.GetIndex(_slotParams.ReelCount);
        var point = new Point(icon.Reel, icon.Line);

        var position = _iconsPositionProvider.GetPosition(_reelEngine, point.X, point.Y);
        stickyObject.TransformModel.Position = position;
        _holder.Value.AddChild(stickyObject);

        return stickyObject;
    }

    public async Task<List<T>> LoadAdditionalStickyIconsAsync<T>(IList<IconIndex> iconDrawIndexList, CancellationToken token)
        where T : Slot292StickyIconUiControl
    {
        // Loads start in descending reel order and Task.WhenAll keeps that order, so the result is
        // sorted by reel, highest first, rather than in input order.
        var loadTasks = iconDrawIndexList
            .OrderByDescending(i => i.Reel)
            .ToList()
            .Select(i => LoadAdditionalStickyObjectAsync<T>(i, token))
            .ToList();
        try
        {
            var stickyIconsObjects = (await Task.WhenAll(loadTasks))
                .ToList();

            return stickyIconsObjects;
        }
        catch (OperationCanceledException)
        {
            loadTasks
                .Where(t => t.Status == TaskStatus.RanToCompletion)
                .ToList()
                .ForEach(t => _holder.Value?.RemoveChild(t.Result));
            return new List<T>();
        }
    }

    private async Task<T> LoadAdditionalStickyObjectAsync<T>(IconIndex icon, CancellationToken token)
        where T : Slot292StickyIconUiControl
    {
        // The template name uses the icon's own drawable index; for example, template Icon with
        // drawable index 7 gives Icon7.
        var templateName = _iconTemplateName + icon.DrawableIndex;
        
        var stickyObject = await _uiControlFactory.CreateAndInitializeAsync<T>(token, templateName)
            .WithCancellation(token);

        var position = _iconsPositionProvider.GetPosition(_reelEngine, icon.Reel, icon.Line);
        stickyObject.TransformModel.Position = position;

        _holder.Value?.AddChild(stickyObject);

        return stickyObject;
    }
}
