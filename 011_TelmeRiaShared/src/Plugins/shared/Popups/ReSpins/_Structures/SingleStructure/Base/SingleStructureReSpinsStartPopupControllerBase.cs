/*
 * Builds, fills in and modally shows the start-of-respins popup, then completes with no result
 * once the modal display returns. OnInitializeAsync creates the popup with the current stage's
 * cancellation token, sets the respin count from the DTO, and wires the popup's open and
 * start-button events to the abstract hooks. Subclasses supply those hooks and can read the DTO
 * directly. If creation is cancelled, Popup stays null, so OnStart neither shows anything nor
 * completes, and OnDispose skips cleanup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;

public abstract class SingleStructureReSpinsStartPopupControllerBase<TPopup> : ControllerWithResultBase
    where TPopup : StartReSpinsPopup
{
    private readonly ISlotUiControlFactory _slotUiControlFactory;
    /// <summary>
    /// Protected so subclass hooks can read the respin data.
    /// </summary>
    protected readonly StartReSpinPopupDto StartReSpinPopupDto;
    private readonly IStageHolder _stageHolder;
    /// <summary>
    /// Null until creation succeeds in OnInitializeAsync.
    /// </summary>
    protected TPopup Popup;

    /// <summary>
    /// Both hooks are invoked from popup events with DisposeToken.
    /// </summary>
    protected abstract Task OnPopupOpenedAsync(CancellationToken token);
    protected abstract Task OnStartButtonPressedAsync(CancellationToken token);

    public SingleStructureReSpinsStartPopupControllerBase(
        ISlotUiControlFactory slotUiControlFactory,
        StartReSpinPopupDto startReSpinPopupDto,
        IStageHolder stageHolder)
    {
        _slotUiControlFactory = slotUiControlFactory;
        StartReSpinPopupDto = startReSpinPopupDto;
        _stageHolder = stageHolder;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            // Cancellation of the stage during creation is swallowed below and leaves Popup null.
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
        // Shows the current respin count carried by the DTO.
        Popup.SetReSpinCount(StartReSpinPopupDto.CurrentReSpinsCount);
        popup.OnOpened += OnPopupOpened;
        popup.StartButtonPressed += OnStartButtonPressed;
    }

    /// <summary>
    /// The popup event can't observe this async void handler, so cancellation from the hook is
    /// caught here.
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

    protected virtual async void OnStartButtonPressed()
    {
        try
        {
            await OnStartButtonPressedAsync(DisposeToken);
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
        // Skipped when popup creation was cancelled.
        if (Popup != null)
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
            // Runs after the modal display task ends, which depends on the subclass hooks.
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
            // Events are unhooked before the popup is disposed.
            Popup.OnOpened -= OnPopupOpened;
            Popup.StartButtonPressed -= OnStartButtonPressed;
            Popup.Dispose();
        }
    }
}
