/*
 * Ties a listener's subscriptions to the AnrTrackingTouches feature flag. Initialize watches
 * feature status changes and subscribes at once if the feature is already enabled;
 * TouchDebuggerListener calls it at the end of its constructor, after its fields are set. A change
 * from Disable to Enable subscribes, and a change from Enable to Disable unsubscribes.
 * IsSubscribed keeps DoSubscribe and DoUnsubscribe from running twice in a row, and Dispose stops
 * watching and unsubscribes.
 */
using Slots.Common.FeatureChecker;
using System;

namespace ZALVETIA.Android.Common.ANRs.Utils
{
    public abstract class TouchDebuggerListenerBase : IDisposable
    {
        public bool IsSubscribed { get; private set; }

        private readonly IFeaturesChecker _featuresChecker;

        public TouchDebuggerListenerBase(IFeaturesChecker featuresChecker)
        {
            _featuresChecker = featuresChecker;
        }

        protected abstract void DoSubscribe();
        protected abstract void DoUnsubscribe();

        protected void Initialize()
        {
            _featuresChecker.OnFeatureStatusChanged += OnFeatureStatusChanged;

            if (_featuresChecker.IsEnabled(FeatureType.AnrTrackingTouches))
            {
                Subscribe();
            }
        }

        private void OnFeatureStatusChanged(FeatureType featureType, FeatureStatus oldStatus, FeatureStatus newStatus)
        {
            if (featureType != FeatureType.AnrTrackingTouches)
            {
                return;
            }

            // Only these two transitions act; any other pair of statuses leaves the subscription
            // as it is.
            if (oldStatus == FeatureStatus.Disable && newStatus == FeatureStatus.Enable)
            {
                Subscribe();
            }
            else if (oldStatus == FeatureStatus.Enable && newStatus == FeatureStatus.Disable)
            {
                Unsubscribe();
            }
        }

        private void Subscribe()
        {
            if (IsSubscribed)
            {
                return;
            }

            DoSubscribe();
            IsSubscribed = true;
        }

        private void Unsubscribe()
        {
            if (!IsSubscribed)
            {
                return;
            }

            DoUnsubscribe();
            IsSubscribed = false;
        }

        public virtual void Dispose()
        {
            _featuresChecker.OnFeatureStatusChanged -= OnFeatureStatusChanged;
            Unsubscribe();
        }
    }
}
