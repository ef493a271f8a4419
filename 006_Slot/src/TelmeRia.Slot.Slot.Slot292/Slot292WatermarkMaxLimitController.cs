/*
 * Shows the max-watermark popup, but only outside free spins. It brackets the popup with
 * PopupIsOpened and PopupIsClosed events so listeners know a popup is up. During free spins it
 * returns at once and sends no events. Because the method is async void, callers resume as soon as
 * the popup starts and cannot await its close.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot270.Popups;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292WatermarkMaxLimitController
    {
        private readonly Slot270MaxWatermarkPopupController _maxWatermarkPopupController;
        private readonly IEventAggregator _eventAggregator;
        private readonly IConditionProvider _conditionProvider;

        private bool IsFreeSpins => _conditionProvider.GetCondition<ICondition>("IsFreeSpins").IsSatisfied();
        
        public Slot292WatermarkMaxLimitController(Slot270MaxWatermarkPopupController maxWatermarkPopupController, IEventAggregator eventAggregator, IConditionProvider conditionProvider)
        {
            _maxWatermarkPopupController = maxWatermarkPopupController;
            _eventAggregator = eventAggregator;
            _conditionProvider = conditionProvider;
        }
        
        public async void ShowMaxWatermarkLimitPopup()
        {
            if (IsFreeSpins)
            {
                return;
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            // Catching cancellation lets PopupIsClosed still be sent after a cancelled popup,
            // keeping the open and close events paired. Any other exception skips the close event.
            try
            {
                await _maxWatermarkPopupController.ShowPopupAsync("show");
            }
            catch (OperationCanceledException)
            {
            }
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }
    }
}
