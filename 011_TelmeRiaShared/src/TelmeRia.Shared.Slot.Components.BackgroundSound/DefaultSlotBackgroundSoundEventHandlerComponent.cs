/*
 * Forwards the background sound Play and Stop messages from the event aggregator to the background
 * sound controller. It registers itself as a listener in the constructor, so it receives messages
 * from the moment it is built, and it removes itself in Dispose. Play is dropped while autospins
 * run, and Stop is always forwarded. Both pass the current stage's cancellation token and do not
 * await the returned task.
 */
using Monosyne.Ext;

namespace TelmeRia.Shared.Slot.Components.BackgroundSound
{
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Components;
    using Slots.Common;
    using Slots.Common.Controllers;
    using Slots.Common.Scene;
    using Slots.Common.Scene.Resources;
    using Slots.Common.StagesBase;
    using static Slots.Common.StagesBase.BackgroundSoundEvents;
    
    public class DefaultSlotBackgroundSoundEventHandlerComponent : SlotComponent, IListener<Play>, IListener<Stop>
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IBackgroundSoundController _backgroundSoundController;
        private readonly IStageHolder _stageHolder;

        public DefaultSlotBackgroundSoundEventHandlerComponent(ISlotStateProvider slotStateProvider,  IEventAggregator eventAggregator, IBackgroundSoundController backgroundSoundController, IStageHolder stageHolder)
        {
            _slotStateProvider = slotStateProvider;
            _eventAggregator = eventAggregator;
            _backgroundSoundController = backgroundSoundController;
            _stageHolder = stageHolder;

            _eventAggregator.AddListener(this);
        }
        public void Handle(Play message)
        {
            // During autospins, music is not started on Play.
            if (_slotStateProvider.IsAutospins) return;

            // The token is read from the stage that is current when the message arrives.
            _backgroundSoundController.PlayAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }

        public void Handle(Stop message)
        {
             _backgroundSoundController.StopAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }

        public override void Dispose()
        {
            // Removing the listener before base disposal stops later messages from reaching a
            // disposed component.
            _eventAggregator.RemoveListener(this);
            base.Dispose();
        }
    }
}
