/*
 * Listens for EndProgressBonus and shows the end-of-progress bonus popup with the event's
 * progressive prize. Subscribe and Unsubscribe add and remove the component on the event
 * aggregator. While the popup is open, the event's awaiter holds an extra reference, so anything
 * waiting on it is held until the popup closes or is cancelled. The reference is then released and
 * the footer returns to idle spin.
 */
using System;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    public class Slot282EndProgressBonusListenerComponent : SlotComponent, IListener<EndProgressBonus>
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;

        public Slot282EndProgressBonusListenerComponent(IMachineOpenPopupManager machineOpenPopupManager, ISpinStopFooter footer, IStageHolder stageHolder,
            IEventAggregator eventAggregator)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _footer = footer;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        /// <summary>
        /// The handler is async void, so the sender cannot await it; the awaiter reference is what
        /// holds the sender back. Only cancellation is caught here.
        /// </summary>
        public async void Handle(EndProgressBonus message)
        {
            message.Awaiter.AddRef();
            try
            {
                // The token belongs to the stage that is current when the event arrives.
                // Cancelling that stage ends the popup wait and lands in the empty catch.
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                await _machineOpenPopupManager.OpenPopupAsync<Slot282EndProgressBonusPopupController, Slot282EndProgressBonusDto, Unit>(
                    new Slot282EndProgressBonusDto(message.ProgressivePrize), cancellationToken, BlockingActionCommandType.OpenProgress,
                    true, BlockingActionSource.Bonus);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // This runs after completion, cancellation or error, so the added reference is
                // always released.
                message.Awaiter.Release();
                _footer.ToIdleSpin();
            }
        }
    }
}
