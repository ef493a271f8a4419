/*
 * Plays the Good Fortune presentation. It creates the control and attaches it to the scene's
 * good_fortune_holder container. All music stops while the show animation runs; afterwards the
 * control is removed and base-game music resumes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Music;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

internal class Slot280GoodFortuneController
{
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly Slot280GameMusicController _musicController;
    private readonly Lazy<ContainerNode> _holder;
    private const string GoodFortuneHolder = "good_fortune_holder";
    
    public Slot280GoodFortuneController(
        ISlotSceneProvider slotSceneProvider,
        ISlotUiControlFactory slotUiControlFactory,
        Slot280GameMusicController musicController)
    {
        _slotUiControlFactory = slotUiControlFactory;
        _musicController = musicController;
        // The holder lookup is deferred and cached, so the scene only has to be loaded by the
        // first call to ShowGoodFortuneAsync.
        _holder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(GoodFortuneHolder));
    }

    public async Task ShowGoodFortuneAsync(CancellationToken token)
    {
        var goodFortune = await _slotUiControlFactory
            .CreateAndInitializeAsync<Slot280GoodFortuneUiControl>(token)
            .WithCancellation(token);
        
        goodFortune.ThrowCanceledIfNull();
        _holder.Value.AddChild(goodFortune);

        try
        {
            _musicController.StopAllMusic();
            await goodFortune.ShowAsync(token).WithCancellation(token);
        }
        finally
        {
            // Removal sits in finally, so the control leaves the holder even if the animation is
            // cancelled or throws. Base-game music restarts only on normal completion, because an
            // exception skips the line after this block.
            _holder.Value.RemoveChild(goodFortune, ComponentRemoveMode.Full);
        }

        _musicController.PlayBaseGameMusic();
    }
}
