/*
 * Builds animation controllers for rectangular Lock It Link stack items. Each call takes a
 * resource bundle sized to the item's bounds. It pairs the bundle with the reel config of the
 * first ReSpinsMode3 engine and with the scene's lock-it-link holder node, then initializes the
 * controller before returning it.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.LockItLink;

using TelmeRia.Slot.Components.LockItLink.Rect;
using Monosyne.Scene.V3;
using Scene;
using SlotConfiguration;
using global::Slots.Common.Utils;
using System;
using System.Threading.Tasks;
using SlotSwitcher.SlotModes;
using Core;
using System.Threading;
using System.Linq;

internal class Slot280RectStackItemAnimationControllerFactory(
    ISlotSceneProvider slotSceneProvider,
    Slot280SlotConfigurator slotConfigurator,
    RectBoundleResourceManager resourceManager) : IRectStackItemAnimationControllerFactory
{
    private readonly RectBoundleResourceManager _resourceManager = resourceManager;
    /// <summary>
    /// Both lookups are lazy, so the scene and the engines are first read on the first CreateAsync
    /// call, not when the factory is built.
    /// </summary>
    private readonly Lazy<ContainerNode> _stacksHolder = new(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("lock_it_link_holder"));
    private readonly Lazy<IReelEngine> _reelEngine = new(() => slotConfigurator.GetEnginesByMode(Slot280GameMode.ReSpinsMode3).First());

    public async Task<IRectStackItemAnimationController> CreateAsync(RectLockItLinkStackItem item, CancellationToken token)
    {
        var bounds = item.Bounds;
        var boundle = await _resourceManager.TakeAsync(bounds.Size(), token);

        var result = new RectStackItemAnimationController(boundle, item, _reelEngine.Value.ReelConfig, _stacksHolder.Value);

        result.Initialize();

        return result;
    }
}
