/*
 * Turns positioned items into animated frames. For each item it creates and initializes a frame UI
 * control through the factory, registers the control in the frame container under the current
 * base-game mode and the item's ItemId, and then starts the control's animation. All items are
 * processed concurrently, and the returned task completes once every item is done.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot280.Frame.Ui;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot280.Frame;

internal class Slot280FrameProcessor : ISlot280PositionedItemProcessor
{ 
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly Slot280EnhancedFrameContainer _frameContainer;
    private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
    
    public Slot280FrameProcessor(
        ISlotUiControlFactory controlFactory,
        Slot280EnhancedFrameContainer frameContainer, 
        Slot280BaseGameModeHolder baseGameModeHolder)
    {
        _controlFactory = controlFactory;
        _frameContainer = frameContainer;
        _baseGameModeHolder = baseGameModeHolder;
    }
    
    /// <summary>
    /// Task.WhenAll runs the per-item tasks side by side. An empty sequence yields a completed
    /// task, and a fault or cancellation in any item surfaces from the combined task.
    /// </summary>
    public Task ProcessItemsAsync(IEnumerable<Slot280PositionedItemInfo> icons, CancellationToken token)
        => Task.WhenAll(icons.Select(i => ProcessIconAsync(i, token)));
    
    private async Task ProcessIconAsync(Slot280PositionedItemInfo iconInfo, CancellationToken token)
    {
        var frameUiControl = await _controlFactory.CreateAndInitializeAsync<Slot280SlotFrameUiControl>(token);
        frameUiControl.ThrowCanceledIfNull();
        
        // The mode is read after the await, so it is the mode in effect when the control is ready,
        // not when processing started.
        var mode = _baseGameModeHolder.CurrentMode;
        _frameContainer.Add(mode, iconInfo.ItemId, frameUiControl);
        frameUiControl.Anim();
    }
    
}
