using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ChangeBet.Popup;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    /// <summary>
    /// Asks the player whether to change the bet although the map's progress of this bet is left behind: the common
    /// change bet confirmation popup, true when confirmed (written from Slot310ChangeBetConfirmationModule's
    /// registration, as Slot211's ChangeBetPopupController).
    /// </summary>
    public class Slot310ChangeBetPopupController : ControllerWithResultBase<bool>
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private ChangeBetConfirmationPopup _popup;
        private bool _confirmed;

        public Slot310ChangeBetPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<ChangeBetConfirmationPopup>(
                    _stageHolder.CurrentStage.StageCancellationToken);
                _popup.OnConfirmed += () => _confirmed = true;
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            if (_popup == null)
            {
                Complete(false);
                return;
            }

            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            Complete(_confirmed);
        }
    }
}
