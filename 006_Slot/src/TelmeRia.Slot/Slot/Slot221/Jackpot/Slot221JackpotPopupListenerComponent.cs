using System;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot221.Jackpot
{
    // A jackpot won in the slot (its jackpot component and its bonus send JackpotEvents.Won and await it): the slot's jackpot
    // popup shows the jackpot and its win (times the multiplier) until it closes, then the sender goes on.
    public class Slot221JackpotPopupListenerComponent : SlotComponent, IListener<JackpotEvents.Won>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;

        public Slot221JackpotPopupListenerComponent(IStageHolder stageHolder, IEventAggregator eventAggregator)
        {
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

        public async void Handle(JackpotEvents.Won message)
        {
            try
            {
                var stage = _stageHolder.CurrentStage;
                var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot221JackpotPopup>(stage.StageCancellationToken);
                popup.SetData(message.WinAmount, message.JackpotId, message.JackpotMultiplier);
                popup.Show();
                await stage.Screen.ShowModalPopupV3Async(popup, stage.StageCancellationToken);
                message.Release();
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
