/*
 * Builds, fills in and modally shows the end-of-respins popup, then completes with no result once
 * the modal display returns. OnInitializeAsync must run before OnStart: it creates the popup with
 * the stage's cancellation token, sets the win amount and respin count, and wires the popup's open
 * and close-button events to the abstract hooks. Subclasses decide what opening and closing do. If
 * creation is cancelled, Popup stays null, so OnStart neither shows anything nor calls Complete,
 * and OnDispose does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.End;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;

public abstract class SingleStructureReSpinsEndPopupControllerBase<TPopup> : ControllerWithResultBase
    where TPopup : EndOfReSpinsPopup
{
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    private readonly EndReSpinPopupDto _endReSpinPopupDto;
    private readonly IStageHolder _stageHolder;
    /// <summary>
    /// Null until creation succeeds in OnInitializeAsync; subclasses use it inside their hooks.
    /// </summary>
    protected TPopup Popup;

    /// <summary>
    /// Both hooks are run from popup events with DisposeToken, not the stage token.
    /// </summary>
    protected abstract Task OnPopupOpenedAsync(CancellationToken token);
    protected abstract Task OnCloseButtonPressedAsync(CancellationToken token);

    public SingleStructureReSpinsEndPopupControllerBase(
        ISlotUiControlFactory slotUiControlFactory,
        EndReSpinPopupDto endReSpinPopupDto,
        IStageHolder stageHolder)
    {
        _slotUiControlFactory = slotUiControlFactory;
        _endReSpinPopupDto = endReSpinPopupDto;
        _stageHolder = stageHolder;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            // If the stage is cancelled while the popup is being created, the
            // OperationCanceledException is swallowed below and Popup stays null.
            var stageCancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
            Popup = await CreatePopupAsync(stageCancellationToken);
            InitializePopup(Popup);
        }
        catch (OperationCanceledException)
        {
        }
    }

    protected virtual void InitializePopup(TPopup popup)
    {
        popup.Default();
        // A positive amount is floored before formatting, so 1234.7 becomes 1234. Zero or a
        // negative amount shows the literal "0".
        popup.SetWinAmountText(_endReSpinPopupDto.WinAmount > 0
            ? Math.Floor(_endReSpinPopupDto.WinAmount).ToCommaSeparatedString()
            : "0");
        popup.SetReSpinCount(_endReSpinPopupDto.ReSpinCount);
        // These subscriptions are removed in OnDispose before the popup is disposed.
        popup.OnOpened += OnPopupOpened;
        popup.CloseButtonPressed += OnCloseButtonPressed;
    }

    /// <summary>
    /// The event can't await this handler, so cancellation from the hook is caught here rather than
    /// escaping the async void method.
    /// </summary>
    protected virtual async void OnPopupOpened()
    {
        try
        {
            await OnPopupOpenedAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    protected virtual async void OnCloseButtonPressed()
    {
        try
        {
            await OnCloseButtonPressedAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
    }

    private Task<TPopup> CreatePopupAsync(CancellationToken token)
    {
        return _slotUiControlFactory.CreateAndInitializeAsync<TPopup>(token);
    }

    protected override async void OnStart()
    {
        // Skipped when creation was cancelled.
        if (Popup != null)
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
            // Reached only after the modal display task finishes; the subclass hooks are what end
            // it.
            Complete(Unit.Nothing);
        }
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
        if (Popup != null)
        {
            // Handlers are detached before Dispose so events raised during disposal don't reach
            // this controller.
            Popup.OnOpened -= OnPopupOpened;
            Popup.CloseButtonPressed -= OnCloseButtonPressed;
            Popup.Dispose();
        }
    }
}
