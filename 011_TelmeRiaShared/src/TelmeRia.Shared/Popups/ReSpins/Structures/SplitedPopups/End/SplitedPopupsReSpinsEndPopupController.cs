/*
 * Shows the end-of-re-spins popup as a modal on the current stage's screen, in the older
 * split-popup form. Initialization creates the popup through the UI factory with the current
 * stage's cancellation token and passes it to CustomizePopup, which sets the win amount. OnStart
 * then shows it modally and completes with Unit.Nothing, or fails with any exception. If creation
 * was cancelled, _popup stays null and OnStart completes without showing anything. Disposal
 * releases the popup if one was created.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.End;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End
{
    /// <summary>
    /// Deprecated. Use SingleStructure re spin popups instead for new machines
    /// </summary>
    [Obsolete("Use SingleStructure re spin popups instead for new machines")]
    public class SplitedPopupsReSpinsEndPopupController : SplitedPopupsReSpinsEndPopupController<EndReSpinsPopup>
    {
        public SplitedPopupsReSpinsEndPopupController(ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, EndReSpinPopupDto reSpinPopupDto)
            : base(slotUiControlFactory, stageHolder, reSpinPopupDto)
        {
        }
    }

    /// <summary>
    /// The type parameter lets a derived controller use a popup subclass and override
    /// CustomizePopup for it.
    /// </summary>
    public class SplitedPopupsReSpinsEndPopupController<TPopup> : ControllerWithResultBase
        where TPopup : EndReSpinsPopup
    {
        protected readonly ISlotUiControlFactory SlotUiControlFactory;
        protected readonly IStageHolder StageHolder;
        protected readonly EndReSpinPopupDto ReSpinPopupDto;

        /// <summary>
        /// This stays null until OnInitializeAsync succeeds, and remains null if creation is
        /// cancelled.
        /// </summary>
        private TPopup _popup;

        public SplitedPopupsReSpinsEndPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder,
            EndReSpinPopupDto reSpinPopupDto)
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder = stageHolder;
            ReSpinPopupDto = reSpinPopupDto;
        }
        
        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The token belongs to the stage that is current at initialization time.
                var cancellationToken = StageHolder.CurrentStage.StageCancellationToken;
                _popup = await SlotUiControlFactory.CreateAndInitializeAsync<TPopup>(cancellationToken);
                CustomizePopup(_popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// An override that still wants the win amount shown must call base or call Init itself.
        /// </summary>
        protected virtual void CustomizePopup(TPopup popup)
        {
            popup.Init(ReSpinPopupDto.WinAmount);
        }

        /// <summary>
        /// Because this is async void, exceptions cannot reach a caller, so the catch turns every
        /// one of them, including cancellation of the modal show, into Fail.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                if (_popup is not null)
                {
                    // The stage is read again here rather than reused from initialization.
                    var stage = StageHolder.CurrentStage;
                    await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
                }
                
                // Completion also happens when there was no popup to show, so the flow does not
                // stall.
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
            // The null-conditional covers a popup that was never created.
            _popup?.Dispose();
        }
    }
}
