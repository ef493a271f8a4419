/*
 * Checks on an Android activity that a connectivity broadcast, sent to a receiver registered for
 * ConnectivityManager.ConnectivityAction, arrives at an EventAggregator listener as
 * ConnectionTypeChangedEvent.
 */
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using BrivaRix.Android.BroadcastReceivers;
using Slots.Common;
using Slots.Common.Events;
using Xunit;

namespace Lantavex.Tests.Network
{
    // MainActivity registers NetworkConnectionTypeBroadcastReceiver for Android's connectivity broadcast; a
    // change of the connection reaches the event aggregator as ConnectionTypeChangedEvent.
    [Collection("Device")]
    public class ConnectivityTests
    {
        [Fact]
        public void ConnectivityChangeReachesTheEventAggregator()
        {
            var aggregator = new EventAggregator();
            var listener = new Listener();
            aggregator.AddListener(listener, true);
            var context = new Activity();
            var receiver = new NetworkConnectionTypeBroadcastReceiver(aggregator);
            context.RegisterReceiver(receiver, new IntentFilter(ConnectivityManager.ConnectivityAction));

            context.SendBroadcast(new Intent(ConnectivityManager.ConnectivityAction));
            context.UnregisterReceiver(receiver);

            // Delivery is asynchronous, so the test waits up to 5000 ms; Wait returns false on
            // timeout.
            Assert.True(listener.Received.Wait(5000));
        }

        private sealed class Listener : IListener<ConnectionTypeChangedEvent>
        {
            /// <summary>
            /// A ManualResetEventSlim stays set once set, so Wait succeeds even if the event
            /// arrived before Wait was called.
            /// </summary>
            public ManualResetEventSlim Received { get; } = new ManualResetEventSlim();

            public void Handle(ConnectionTypeChangedEvent message) => Received.Set();
        }
    }
}
