/*
 * Passes BetUpdateEvent messages from the event aggregator on to subscribers of BetUpdated,
 * together with the bets data and the source of the change.
 */
using System;
using TelmeRia.Shared.Managers.BetsData;
using Slots.Common;

namespace TelmeRia.Shared.Managers
{
    public class BetUpdateEvent
    {
        public BetsInfoData BetsInfoData { get; }
        
        public BetUpdateSource BetChangeSource { get; }

        /// <summary>
        /// The source defaults to Other when a sender does not name one.
        /// </summary>
        public BetUpdateEvent(BetsInfoData betsInfoData, BetUpdateSource betChangeSource = BetUpdateSource.Other)
        {
            BetsInfoData = betsInfoData;
            BetChangeSource = betChangeSource;
        }
    }

    public class BetUpdateManager : IListener<BetUpdateEvent>, IBetUpdateManager, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;

        public event Action<BetsInfoData, BetUpdateSource> BetUpdated;

        public BetUpdateManager(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // Registration happens at construction, so the instance receives events until Dispose
            // removes it.
            _eventAggregator.AddListener(this);
        }

        public void Handle(BetUpdateEvent message)
        {
            // If BetUpdated has no subscribers, the message is dropped.
            BetUpdated?.Invoke(message.BetsInfoData, message.BetChangeSource);
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
