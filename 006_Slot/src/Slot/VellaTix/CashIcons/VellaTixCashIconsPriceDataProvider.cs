/*
 * Holds the multiplier that cash icon items apply to the bet, and updates it from spin and
 * start-game responses. It subscribes in its constructor and unsubscribes in Dispose.
 */
using static TelmeRia.Shared.Maas.Events.MaasEvents;
using TelmeRia.Slot.Slot.VellaTix.Model;
using Slots.Common;
using System;

namespace TelmeRia.Slot.Slot.VellaTix.CashIcons
{
    public class VellaTixCashIconsPriceDataProvider : IDisposable, 
        IListener<MaasResponseReceived<VellaTixSpinModel>>,
        IListener<MaasResponseReceived<ZentebexStartGameModel>>
    {
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// This is the latest multiplier received. Items read it each time they compute a price.
        /// </summary>
        public long Price { get; private set; }

        public VellaTixCashIconsPriceDataProvider(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// If the spin carries no multiplier, the price is 1.
        /// </summary>
        public void Handle(MaasResponseReceived<VellaTixSpinModel> message)
            => Price = message.Response.PrizeMultiplier ?? 1;

        /// <summary>
        /// Values below 1 are raised to 1, so a previous multiplier of 0 gives a price of 1.
        /// </summary>
        public void Handle(MaasResponseReceived<ZentebexStartGameModel> message)
            => Price = Math.Max(message.Response.PreviousResponse.PrizeMultiplier, 1);

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
