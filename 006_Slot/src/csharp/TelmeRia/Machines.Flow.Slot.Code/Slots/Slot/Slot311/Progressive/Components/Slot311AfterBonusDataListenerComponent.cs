/*
 * Listens on the event aggregator for new picks and multiplier values and writes them into the
 * final puzzle item of the current spin response. The listener is registered only between
 * Subscribe and Unsubscribe. It is added after the base subscription and removed before the base
 * unsubscription.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Bonus;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311AfterBonusDataListenerComponent :
        SlotComponent,
        IListener<Bonus311Events.NewPicksAndMultiplier>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot311AfterBonusDataListenerComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator
        )
        {
            _responseProvider = responseProvider;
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
        /// Overwrites finalMultiplier and finalPick on the current response's final puzzle item, so
        /// each message replaces the earlier values rather than adding to them.
        /// </summary>
        public void Handle(Bonus311Events.NewPicksAndMultiplier message)
        {
            var finalPuzzle = _responseProvider.Current.GetFinalPuzzleItem();
            finalPuzzle.finalMultiplier = message.Multiplier;
            finalPuzzle.finalPick = message.Picks;
        }
    }
}
