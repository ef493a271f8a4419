/*
 * Receiver that sends an asynchronous ConnectionTypeChangedEvent message with a null payload
 * whenever it gets the connectivity-change broadcast; it ignores other actions.
 */
using Android.Content;
using Android.Net;

using Slots.Common.Events;

namespace BrivaRix.Android.BroadcastReceivers
{
    public class NetworkConnectionTypeBroadcastReceiver : BroadcastReceiver
    {
        private readonly Slots.Common.IEventAggregator _eventAggregator;

        public NetworkConnectionTypeBroadcastReceiver(Slots.Common.IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action != ConnectivityManager.ConnectivityAction)
                return;

            // The ?. skips sending when the receiver was constructed without an aggregator.
            _eventAggregator?.SendMessageAsync<ConnectionTypeChangedEvent>(null);
        }    
    }
}
