/*
 * Runs the opening of a re-spin round in a fixed order. The win-lines action plays first, then the
 * fallen-icons start animation, then the start popup. Only after those does the slot switch into
 * re-spins and start the fallen-icons processing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot245.FallenIcons;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot288.ReSpinLogic;

public class Slot288BeginReSpinsWorker : IWorker
{
    private readonly ISlotSwitcherController _switcher;
    private readonly Slot245FallenIconsStartAnimationProvider _startAnimationProvider;
    private readonly Slot245FallenIconsController _iconsController;
    private readonly IReSpinsPopupController _eventSender;
    private readonly ISlotActionProvider _winLinesActionProvider;
    /// <summary>
    /// Both animations are started through this frame pulse and awaited with the worker's token.
    /// </summary>
    private readonly IFramePulse _framePulse;

    public Slot288BeginReSpinsWorker(ISlotSwitcherController switcher,
        Slot245FallenIconsStartAnimationProvider startAnimationProvider, Slot245FallenIconsController iconsController,
        IReSpinsPopupController eventSender, ISlotActionProvider winLinesActionProvider, 
        IFramePulse framePulse)
    {
        _switcher = switcher;
        _startAnimationProvider = startAnimationProvider;
        _iconsController = iconsController;
        _eventSender = eventSender;
        _winLinesActionProvider = winLinesActionProvider;
        _framePulse = framePulse;
    }

    /// <summary>
    /// Each step is awaited before the next begins. So the slot switches to re-spins only after
    /// both animations and the popup have finished, and the icons controller then runs with re-spin
    /// mode already active.
    /// </summary>
    public async Task DoWorkAsync(CancellationToken token)
    {
        await _framePulse.StartActionAsync(_winLinesActionProvider.GetAction(), token)
            .WithCancellation(token);
        await _framePulse.StartActionAsync(_startAnimationProvider.GetAnimation(), token)
            .WithCancellation(token);
        
        await _eventSender.ShowStartPopupAsync(token);

        _switcher.SwitchToReSpins();
        await _iconsController.ProcessAsync(token);
    }
}
