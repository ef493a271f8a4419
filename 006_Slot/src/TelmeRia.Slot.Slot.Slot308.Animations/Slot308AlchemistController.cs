/*
 * Loads a fresh alchemist UI control into the scene container with id "good_fortune_holder", plays
 * its show animation, then resets it and empties the container. ShowAsync must call LoadAsync
 * first because the control only exists after loading. A cancelled load leaves _animation null, so
 * nothing plays. The finally block runs whether the show ends, is cancelled or throws.
 */
using System;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot308.Animations;

internal class Slot308AlchemistController
{
    private const string HolderId = "good_fortune_holder";

    private readonly ISlotSceneProvider _scene;
    private readonly ISlotUiControlFactory _factory;
    private Slot308AlchemistUiControl _animation;
    private ContainerNode _holder;

    public Slot308AlchemistController([NotNull] ISlotSceneProvider scene, [NotNull] ISlotUiControlFactory factory)
    {
        _scene = scene;
        _factory = factory;
    }

    private async Task LoadAsync(CancellationToken token)
    {
        _holder = _scene.SlotScene.FindById<ContainerNode>(HolderId);

        try
        {
            _animation = await _factory.CreateAndInitializeAsync<Slot308AlchemistUiControl>(_holder, token);
        }
        catch (OperationCanceledException)
        {
            // A cancelled creation counts as nothing to show, and ShowAsync returns quietly. Other
            // exceptions from the factory are not caught and reach the caller.
            _animation = null;
        }
    }

    public async Task ShowAsync(CancellationToken token)
    {
        await LoadAsync(token);

        if (_animation is null)
        {
            return;
        }

        try
        {
            await _animation.ShowAsync(token);
        }
        finally
        {
            // Posting the "default" state before removing the children leaves the container empty,
            // so the next ShowAsync creates its own instance.
            _animation.Hide();

            _holder.RemoveAllChildren();
        }
    }
}
