/*
 * Shows the frenzy start popup modally and completes after the modal call returns. Initialization
 * creates the popup through the UI control factory under the current stage's token and resets it
 * to its default state. OnStart shows the popup as a modal. When the popup reports it has opened,
 * a separate handler plays show, waits for idle or the start button, plays hide and closes it. If
 * creation was cancelled, Popup stays null and OnStart returns without showing anything or
 * completing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot340.Frenzy;
using Facebook.Common;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using StagesBase = Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Popups;

internal class StartFrenzyButtonClosePopupController<TPopup> : ControllerWithResultBase
    where TPopup : StartFrenzyPopup
{
    private readonly Slots.Common.Machines.Resources.ISlotUiControlFactory _controlFactory;
    private readonly StagesBase.IStageHolder _stageHolder;

    protected TPopup? Popup;

    public StartFrenzyButtonClosePopupController(Slots.Common.Machines.Resources.ISlotUiControlFactory controlFactory,
        StagesBase.IStageHolder stageHolder)
    {
        _controlFactory = controlFactory;
        _stageHolder = stageHolder;
    }

    protected override async Task OnInitializeAsync()
    {
        try
        {
            Popup = await CreatePopupAsync(_stageHolder.CurrentStage.StageCancellationToken);
            InitializePopup(Popup);
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// This method is virtual so derived controllers can change the setup. The base version puts
    /// the popup into its default state and listens for it opening.
    /// </summary>
    protected virtual void InitializePopup(TPopup popup)
    {
        popup.Default();
        popup.OnOpened += OnPopupOpened;
    }

    private async void OnPopupOpened()
    {
        try
        {
            await Popup!.ShowAsync(DisposeToken);
            // Whichever comes first, the idle state finishing or a start button press, moves the
            // flow on to hiding.
            await Task.WhenAny(
                Popup.IdleAsync(DisposeToken),
                TaskUtils.FromEvent(e => Popup!.StartButtonPressed += e,
                    e => Popup!.StartButtonPressed -= e,
                    DisposeToken)
            );
            await Popup!.HideAsync(DisposeToken);
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            // Close sits in finally, so the popup is closed even when show, idle or hide is
            // cancelled.
            Popup!.Close();
        }
    }

    protected override async void OnStart()
    {
        if (Popup == null)
        {
            return;
        }

        var currentStage = _stageHolder.CurrentStage;

        await currentStage.Screen.ShowModalPopupV3Async(Popup,
            currentStage.StageCancellationToken);

        // Callers receive Unit.Nothing; the popup returns no choice.
        Complete(Monosyne.Unit.Nothing);
    }

    private Task<TPopup> CreatePopupAsync(CancellationToken token) =>
        _controlFactory.CreateAndInitializeAsync<TPopup>(token);

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Unsubscribes the open handler before disposing the popup, and does nothing when creation
    /// never produced one.
    /// </summary>
    protected override void OnDispose()
    {
        if (Popup == null)
        {
            return;
        }

        Popup.OnOpened -= OnPopupOpened;
        Popup.Dispose();
    }
}
