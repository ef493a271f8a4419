/*
 * Shows the start re-spins popup as a modal on the current stage's screen, in the older
 * split-popup form. Initialization creates the popup through the UI factory with the current
 * stage's cancellation token. CustomizePopup then gives it the start and last state ids and the
 * maximum and current re-spin counts. OnStart shows it modally and then completes with
 * Unit.Nothing, or fails with any exception. If creation was cancelled, _popup stays null and
 * OnStart completes without showing anything. OnDispose disposes the popup when it exists.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start
{
    /// <summary>
    /// Deprecated. Use SingleStructure re spin popups instead for new machines
    /// </summary>
    [Obsolete("Use SingleStructure re spin popups instead for new machines")]
    public class SplitedPopupsReSpinsStartPopupController : SplitedPopupsReSpinsStartPopupController<StartReSpinPopup>
    {
        public SplitedPopupsReSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, StartReSpinPopupDto reSpinPopupDto)
            : base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
        }
    }

    /// <summary>
    /// This is generic so that derived controllers can plug in a popup subclass and change
    /// CustomizePopup.
    /// </summary>
    public class SplitedPopupsReSpinsStartPopupController<TPopup> : ControllerWithResultBase
        where TPopup : StartReSpinPopup
    {
        /// <summary>
        /// These ids are protected so overrides of CustomizePopup can pass the same values to
        /// SetStartState and SetLastState.
        /// </summary>
        protected const string StartReSpinStateId = "respins";
        protected const string LastReSpinStateId = "last_respin";
        
        protected readonly ISlotUiControlFactory SlotUiControlFactory;
        protected readonly IStageHolder StageHolder;
        protected readonly StartReSpinPopupDto ReSpinPopupDto;

        /// <summary>
        /// This is null until creation succeeds, and stays null after a cancelled
        /// OnInitializeAsync.
        /// </summary>
        private TPopup _popup;

        public SplitedPopupsReSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder,
            StartReSpinPopupDto reSpinPopupDto)
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder = stageHolder;
            ReSpinPopupDto = reSpinPopupDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The token comes from the stage that is current when initialization runs.
                var cancellationToken = StageHolder.CurrentStage.StageCancellationToken;
                _popup = await SlotUiControlFactory.CreateAndInitializeAsync<TPopup>(cancellationToken);
                CustomizePopup(_popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// An override that skips base must set both states and call Init itself.
        /// </summary>
        protected virtual void CustomizePopup(TPopup popup)
        {
            popup.SetStartState(StartReSpinStateId);
            popup.SetLastState(LastReSpinStateId);
            // Both counts come straight from the DTO unchanged; a DTO with max 3 and current 1
            // gives Init(3, 1).
            popup.Init(ReSpinPopupDto.MaxReSpinsCount, ReSpinPopupDto.CurrentReSpinsCount);
        }

        /// <summary>
        /// As async void, this method cannot let exceptions escape, so every exception,
        /// cancellation included, is reported through Fail.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                if (_popup is not null)
                {
                    // The current stage is read again at start and may be a different object from
                    // the one used at initialization.
                    var stage = StageHolder.CurrentStage;
                    await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
                }
                
                // This also runs when _popup is null, so the controller finishes even without a
                // popup.
                Complete(Unit.Nothing);
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The null-conditional is needed because creation may have been cancelled.
            _popup?.Dispose();
        }
    }
}
