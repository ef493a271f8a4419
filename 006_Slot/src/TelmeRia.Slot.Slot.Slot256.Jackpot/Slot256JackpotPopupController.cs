/*
 * One-shot controller that shows the jackpot popup. Initialization creates the popup under the
 * current stage's cancellation token, fills it with the win amount, jackpot id and multiplier, and
 * calls Show. OnStart then displays the popup modally and completes the controller's result.
 * OnStart uses the popup created during initialization, so initialization must run first.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot256.Jackpot
{
    public class Slot256JackpotPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot256JackpotPopupParameters _parameters;

        private Slot256JackpotPopup _popup;

        public Slot256JackpotPopupController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder, 
            Slot256JackpotPopupParameters parameters)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _parameters = parameters;
        }

        /// <summary>
        /// A cancellation while the popup is being created is swallowed, and in that case the popup
        /// is neither filled nor shown.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _controlFactory.CreateAndInitializeAsync<Slot256JackpotPopup>(token);
                _popup.SetData(_parameters.WinAmount, _parameters.JackpotId, _parameters.Multiplier);
                _popup.Show();
            }
            catch (OperationCanceledException)
            {
                // Ignored
            }
        }
        
        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            // Completes only after ShowModalPopupV3Async returns, so anything awaiting this
            // controller's result resumes after the modal display has finished.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
