/*
 * Listens for JackpotWin messages on the event aggregator. For each one, it resets the prize pool
 * of the won jackpot in the current spin response to 0 and then refreshes the jackpot panel.
 * Subscribe registers the component as a listener and Unsubscribe removes it.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Events.BonusEvents;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.Jackpot.Component
{
    public class Slot290JackpotWinListenerComponent : SlotComponent, IListener<JackpotWin>
    {
        private readonly Slot290JackpotPrizePoolController _jackpotPrizePoolController;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly IEventAggregator _eventAggregator;

        public Slot290JackpotWinListenerComponent(Slot290JackpotPrizePoolController jackpotPrizePoolController,
            IJackpotTypeToIdMappingConfig toIdMappingConfig, IJackpotPanelController jackpotPanelController,
            IEventAggregator eventAggregator)
        {
            _jackpotPrizePoolController = jackpotPrizePoolController;
            _toIdMappingConfig = toIdMappingConfig;
            _jackpotPanelController = jackpotPanelController;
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

        public void Handle(JackpotWin message)
        {
            var currentSlotJackpotId = message.JackpotId;
            // Ids above the id mapped to ActiveCollection are shifted down by that id to get the
            // slot's own jackpot id. With ActiveCollection mapped to 10, id 13 becomes 3, and an
            // id of 10 or less is kept unchanged.
            if (currentSlotJackpotId > _toIdMappingConfig.TypeToIdMapping[NamedJackpot.ActiveCollection])
            {
                currentSlotJackpotId -= _toIdMappingConfig.TypeToIdMapping[NamedJackpot.ActiveCollection];   
            }
            // The pool is zeroed before the panel's Update call. If no progressive state exists
            // for the id, the pool is left unchanged.
            _jackpotPrizePoolController.UpdatePrizePoolById(currentSlotJackpotId,0);
            _jackpotPanelController.Update();
        }
    }
}
