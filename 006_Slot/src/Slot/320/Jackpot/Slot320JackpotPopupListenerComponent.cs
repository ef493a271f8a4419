/*
 * Shows the jackpot popup whenever a jackpot-won event arrives on the event aggregator. The
 * component adds itself as a listener in Subscribe and removes itself in Unsubscribe. Each event
 * is copied into a DTO and handed to the popup controller along with the current stage's
 * cancellation token.
 */
using System;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotPopupListenerComponent : SlotComponent, IListener<JackpotEvents.Won>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot320JackpotPopupController _jackpotPopupController;

        public Slot320JackpotPopupListenerComponent(
            IStageHolder stageHolder, 
            IEventAggregator eventAggregator, 
            ISlot320JackpotPopupController jackpotPopupController)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _jackpotPopupController = jackpotPopupController;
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

        public async void Handle(JackpotEvents.Won message)
        {
            try
            {
                var dto = new Slot320JackpotDto()
                {
                    Id = message.JackpotId,
                    Multiplier = message.JackpotMultiplier,
                    WinAmount = message.WinAmount
                };
                // If the stage token cancels, the resulting OperationCanceledException is
                // swallowed and Release is not reached.
                await _jackpotPopupController.ShowPopupAsync(dto, _stageHolder.CurrentStage.StageCancellationToken);
                // The message is released only after the popup task finishes.
                message.Release();
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
