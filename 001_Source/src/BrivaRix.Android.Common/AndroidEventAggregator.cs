using System;

using Android.App;
using Android.Content;
using Android.OS;

using Core.Events;

using Slots.Common;

namespace BrivaRix.Android.Common
{
    /// <summary>
    /// The activity's own events, for services that need the Android activity: its creation and new intents.
    /// </summary>
    public class AndroidEventAggregator : EventAggregatorBase
    {
        public readonly HistoricalEventSource<Tuple<Activity, Bundle>> OnCreate = new HistoricalEventSource<Tuple<Activity, Bundle>>();

        public readonly EventSource<Intent> OnNewIntent = new EventSource<Intent>();

        public override void Dispose()
        {
            OnCreate.Dispose();
            OnNewIntent.Dispose();
        }
    }
}
