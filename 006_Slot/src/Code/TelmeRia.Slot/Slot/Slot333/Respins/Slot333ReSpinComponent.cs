/*
 * Ties sticky-icon handling to the respin flow through three state machine hooks. Game init
 * prepares the sticky icons controller. Leaving Stop shows sticky icons when the previous response
 * still had respins. Entering MakeRequest unsticks them before the next spin if the board is full.
 * Subscribe and Unsubscribe attach and detach the same three handlers, so each Subscribe needs a
 * matching Unsubscribe or handlers pile up.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot326.Sticky;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Slots.Common;
using TelmeRia.Core.EventArgs.ReSpins;

namespace TelmeRia.Slot.Slot.Slot333.Respins;

public class Slot333ReSpinComponent : ListenerSlotComponent, IListener<Ended>
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;
    private readonly ISlot326StickyIconsController _stickyIconsController;

    public Slot333ReSpinComponent(IGameStateMachine<SpinResponse> stateMachine,
        ISlot326StickyIconsController stickyIconsController)
    {
        _stateMachine = stateMachine;
        _stickyIconsController = stickyIconsController;
    }

    public void Handle(Ended message)
    {
        //DO NOTHING
    }

    public override void Subscribe()
    {
        base.Subscribe();
        _stateMachine.GetInitGame().ParamedEntered += OnInitGame;
        _stateMachine.GetStop().ParamedExited += AfterSlotStop;
        _stateMachine.GetMakeRequest().ParamedEntering += BeforeReelStart;
    }

    public override void Unsubscribe()
    {
        _stateMachine.GetInitGame().ParamedEntered -= OnInitGame;
        _stateMachine.GetStop().ParamedExited -= AfterSlotStop;
        _stateMachine.GetMakeRequest().ParamedEntering -= BeforeReelStart;

        // Handlers are removed before the base cleanup, mirroring Subscribe, which runs the base
        // first.
        base.Unsubscribe();
    }

    private void OnInitGame(SpinResponse current, SpinResponse previous)
    {
        _stickyIconsController.Initialize();
    }

    private void AfterSlotStop(SpinResponse current, SpinResponse previous)
    {
        var isFullBoard = _stickyIconsController.IsFullBoard(current);
        // This checks previous, not current, so a stop whose current response has ReSpinCount 0
        // still shows icons when the prior response had, say, 1.
        if (previous.ReSpinCount > 0)
        {
            _stickyIconsController.ShowStickyIcons(isFullBoard);
        }
    }

    private void BeforeReelStart(SpinResponse current, SpinResponse previous)
    {
        var isFullBoard = _stickyIconsController.IsFullBoard(current);
        // Only a full board unsticks icons; otherwise they stay in place for the next reel start.
        if (!isFullBoard)
        {
            return;
        }

        _stickyIconsController.UnstickIcons();
    }
}
