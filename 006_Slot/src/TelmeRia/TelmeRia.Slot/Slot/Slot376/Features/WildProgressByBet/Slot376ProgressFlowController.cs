/*
 * Runs the startup sequence for the bet progress feature. It recalculates whether progress is
 * active for the current bet and sets the bar size on a base-game start. When no progress is
 * active, it shows the size selection popup and applies the chosen size back to the progress
 * component. Cancellation ends the flow silently and other exceptions are logged, so exceptions
 * raised inside the flow are not passed to the caller.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376ProgressFlowController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot376ProgressComponent _progressComponent;
        private readonly ISlot261SpinProgressController _spinProgressController;
        private readonly IStageHolder _stageHolder;
        private readonly Slot376ProgressPopupController _progressPopupController;

        public Slot376ProgressFlowController(
            IResponseProvider<SpinResponse> responseProvider,
            Slot376ProgressComponent progressComponent,
            ISlot261SpinProgressController spinProgressController,
            IStageHolder stageHolder,
            Slot376ProgressPopupController progressPopupController)
        {
            _responseProvider = responseProvider;
            _progressComponent = progressComponent;
            _spinProgressController = spinProgressController;
            _stageHolder = stageHolder;
            _progressPopupController = progressPopupController;
        }

        public async Task RunFlow(bool start)
        {
            try
            {
                // Recalculated before _activeProgress and _progressBarSize are read below.
                _progressComponent.CalculateActiveProgressOnBet();
                //Меняем тип ачивки в зависимости от выбранной ставки
                if(start && _progressComponent.SlotInBaseGame())
                {
                    // The index stored in _progressBarSize selects the value from Size that is
                    // passed on as the bar size.
                    await _spinProgressController.ChangeProgressBarSizeAsync(
                        _progressComponent.Size[_progressComponent._progressBarSize],
                        _stageHolder.CurrentStage.StageCancellationToken);
                }

                //если активен, то на старте дисаблим кнопку бай бонуса
                if (_progressComponent._activeProgress)
                {
                    // An active progress ends the flow here, so the popup is not shown while it is
                    // active.
                    _progressComponent.DisableButton();
                    return;
                }

                //Если мы в базовой игре, показываем попап
                if (!start || !_progressComponent.SlotInBaseGame() ||
                    _responseProvider.Previous?.FreeSpins.Count > 0)
                {
                    // Leaves when not starting, when outside the base game, or when the previous
                    // response had free spins. A null Previous makes the comparison null > 0,
                    // which is false, so the popup still shows in that case.
                    return;
                }

                int result = await _progressPopupController.ShowPopup(_stageHolder.CurrentStage.StageCancellationToken);

                //сбрасываем, изменяем ачивку
                _progressComponent.ResetProgressBar();
                // result is the mapped size (10, 15 or 20), or 0 when the popup was cancelled or
                // failed.
                _progressComponent.UpdateProgressBarSize(result);
                _progressComponent.UpdateRequestParams();
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                Monosyne.Dev.Log.Error(ex.Message ?? "");
            }
        }
    }
}
