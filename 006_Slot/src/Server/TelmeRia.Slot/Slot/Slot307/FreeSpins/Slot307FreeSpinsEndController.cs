/*
 * Shows the free spins end popup. It builds a DTO from the current spin response and from whether
 * IsSuperFreeSpinsMode holds. It then awaits the popup through the machine popup manager as an
 * EndFreeSpins blocking action. Only after the popup completes does it send PopupIsClosed and then
 * the free spins Ended message.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using IEventAggregator = Slots.Common.IEventAggregator;
using FeatureMode = Slots.Common.BlockingAction.BlockingActionCommandType;
using ModeProvider = Slots.Common.BlockingAction.BlockingActionSource;
using SlotEventsState = TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot307.FreeSpins
{
    public class Slot307FreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isSuperFs;
        public Slot307FreeSpinsEndController(
            IConditionProvider conditionProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider
        )
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _isSuperFs = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode");
        }
        
        public async Task ShowPopupAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            // The super flag is sampled here, before the popup opens, and travels in the DTO, so
            // the popup controller reads it from the DTO. The response supplies the win amount,
            // the total spins and the mode id.
            var dto = new Slot307EndFreeSpinDto(_isSuperFs.IsSatisfied(), response.FreeSpinsAmount, response.TotalFreeSpins, response.freeSpinModeId);
            await _machineOpenPopupManager.OpenPopupAsync<Slot307FreeSpinsEndPopupController, Slot307EndFreeSpinDto, Unit>(dto, token, FeatureMode.EndFreeSpins, true, ModeProvider.Slot);
            // Both messages follow the awaited popup, in this order. If the awaited call throws,
            // neither is sent.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<SlotEventsState.Ended>();
        }
    }
}
