/*
 * Decorator over the regular free spins start popup controller. When the IsSuperFreeSpins
 * condition holds, it opens the super free spins start popup itself as a StartFreeSpins blocking
 * action, then sends PopupIsClosed and a Started message. Otherwise it only awaits the wrapped
 * controller and sends nothing of its own.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using IEventAggregator = Slots.Common.IEventAggregator;
using FeatureMode = Slots.Common.BlockingAction.BlockingActionCommandType;
using ModeProvider = Slots.Common.BlockingAction.BlockingActionSource;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307StartPopupFreeSpinsControllerDecorator : IFreeSpinStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFreeSpinStartPopupController _decoreePopupController;
        private readonly ICondition _superFreeSpinsCondition;

        public Slot307StartPopupFreeSpinsControllerDecorator(
            IResponseProvider<SpinResponse> responseProvider,
            IMachineOpenPopupManager openPopupManager,
            IEventAggregator eventAggregator,
            IFreeSpinStartPopupController decoreePopupController,
            IConditionProvider conditionProvider,
            IFreeSpinQuantityCalculator freeSpinCalculator
        )
        {
            _responseProvider = responseProvider;
            _openPopupManager = openPopupManager;
            _eventAggregator = eventAggregator;
            _decoreePopupController = decoreePopupController;
            _freeSpinCalculator = freeSpinCalculator;
            _superFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }
        public async Task ShowPopupAsync(CancellationToken token)
        {
            // The condition is checked on each call, so the branch follows its value at the moment
            // the popup is requested.
            if (_superFreeSpinsCondition.IsSatisfied())
            {
                var response = _responseProvider.Current;
                var lastResponse = _responseProvider.Previous;
                var currentInitialFreeSpins = _freeSpinCalculator.GetFreeSpinsQuantity();
                // If there is no previous response, the previous count is 0.
                var previousFreeSpinsCount = lastResponse?.CurrentFreeSpins ?? 0;
                // The DTO carries the previous count, the response's total, the calculator's
                // quantity and the mode id. The popup controller later turns the mode id into the
                // indicator state.
                var dto = new StartFreeSpinsPopupDto(previousFreeSpinsCount, response.TotalFreeSpins, currentInitialFreeSpins, response.freeSpinModeId);
                await _openPopupManager.OpenPopupAsync<Slot307SuperFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(dto, token, FeatureMode.StartFreeSpins, true, ModeProvider.Slot);
                _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
                // Started reuses the DTO's counts, so listeners get the numbers the popup was
                // given. Example: no previous response, a calculator result of 8 and a total of 8
                // give Started(0, 8, 8, mode). PopupIsClosed is sent first.
                _eventAggregator.SendMessage(new Started(dto.PreviousFreeSpinsCount, response.TotalFreeSpins, dto.CurrentFreeSpinsCount, response.freeSpinModeId));
            }
            else
            {
                await _decoreePopupController.ShowPopupAsync(token);
            }
        }
    }
    
}
