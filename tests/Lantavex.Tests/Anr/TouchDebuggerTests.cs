using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Components;
using Xunit;
using ZALVETIA.Android.Common.ANRs.Utils;

namespace Lantavex.Tests.Anr
{
    // With the touches' ANR tracking on (AnrTrackingTouches), TouchDebuggerListener times each touch that the
    // component manager handles; a touch still handled after 5 seconds is logged by TouchDebuggerLogger to the
    // event stream (input_timeout) with the nodes that may hold it.
    [Collection("Device")]
    public class TouchDebuggerTests
    {
        [Fact]
        public void TouchHandledTooLongIsLogged()
        {
            var componentManager = new ComponentManager(new Game(null));
            var events = new RecordingEventStream();
            using (new TouchDebuggerListener(componentManager, new TouchDebuggerLogger(componentManager, events), new TouchTracking()))
            {
                componentManager.EventFilters.Add(new SlowHandler());
                componentManager.ProcessEvent(new TouchEvent());
            }

            var logged = Assert.Single(events.Events, e => e.Name == "input_timeout");
            Assert.Contains("TouchEvent", (string)logged.Fields["data"]);
        }

        // A handler that keeps the touch for longer than the listener waits.
        private sealed class SlowHandler : AbstractEventFilter
        {
            public override bool FilterEvent(IEventListener listener, Event e)
            {
                Thread.Sleep(5600);
                return false;
            }
        }

        private sealed class TouchTracking : IFeaturesChecker
        {
            public bool IsInitialized => true;
            public Task InitializeAsync() => Task.CompletedTask;
            public bool IsEnabled(FeatureType feature) => feature == FeatureType.AnrTrackingTouches;
            public bool IsEnabledAny(params FeatureType[] featureTypes) => featureTypes.Any(IsEnabled);
            public bool IsEnabledAll(params FeatureType[] featureTypes) => featureTypes.All(IsEnabled);
            public Task GetFeatureStatusesAsync(params FeatureType[] features) => Task.CompletedTask;
            public event Action<FeatureType, FeatureStatus, FeatureStatus> OnFeatureStatusChanged;
            public event Action OnFeaturesStatusUpdated;
        }
    }
}
