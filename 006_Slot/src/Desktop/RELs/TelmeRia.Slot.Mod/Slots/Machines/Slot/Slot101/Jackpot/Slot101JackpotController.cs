/*
 * Builds the jackpot popup during initialization and fills it with the prize pool and doubloon
 * count from the parameters. On start it shows the popup as a modal on the current stage and
 * completes the controller once the modal await ends.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    public class Slot101JackpotController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly IStageHolder _stageHolder;

        private readonly Slot101JackpotPopupParameters _parameters;

        private Slot101JackpotPopup _popup;

        public Slot101JackpotController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, Slot101JackpotPopupParameters parameters)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _parameters = parameters;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The prefab loads under the current stage's cancellation token. A cancellation is
                // swallowed, so initialization ends quietly and _popup is left unassigned.
                var prefabPath = "slot/popups/jackpot/scene.object";
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot101JackpotPopup>(prefabPath, cancellationToken);
                _popup.SetWin(_parameters.PrizePool);
                _popup.SetDoubloonsAmount(_parameters.DoubloonCount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// This is async void, so OnStart returns before the popup closes; the controller's result
        /// is delivered only through Complete after the modal await finishes.
        /// </summary>
        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        { }

        protected override void OnDispose()
        { }
    }
}
