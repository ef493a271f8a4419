/*
 * Validates each spin response. When the "IsFreeSpinsEnd" condition holds but the response reports
 * zero total free spins, it opens the generic error popup as a game-error blocking action.
 * Validate is async void, so callers get no task and execution returns to them at the first await.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292ResponseValidator : IResponseValidator
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IStageHolder _stageHolder;
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// The condition is looked up by name on every read, so it always reflects the current game
        /// state.
        /// </summary>
        private bool IsFreeSpinsEnd => _conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").IsSatisfied();

        public Slot292ResponseValidator(IMachineOpenPopupManager popupManager, IStageHolder stageHolder, IConditionProvider conditionProvider)
        {
            _popupManager = popupManager;
            _stageHolder = stageHolder;
            _conditionProvider = conditionProvider;
        }
        
        
        public async void Validate(SpinResponse current, SpinResponse previous)
        {
            // Both checks must hold: a free-spins end with TotalFreeSpins of 0 shows the popup,
            // while any other count passes silently.
            if (IsFreeSpinsEnd && current.TotalFreeSpins == 0)
            {
                await ShowErrorPopupAsync();
            }
        }

        private async Task ShowErrorPopupAsync()
        {
            try
            {
                // The token is taken from whatever stage is current when the popup opens, so
                // ending that stage cancels the popup.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing,
                    token,
                    BlockingActionCommandType.GameErrorMessage);
            }
            catch (OperationCanceledException)
            { }
        }
    }
}
