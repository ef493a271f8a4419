/*
 * Times how long a loading overlay stays shown and writes one duration event per show and hide
 * pair. OnOverlayShown stores the context, the type and the UTC start time. OnOverlayHidden writes
 * the elapsed milliseconds and then clears all three fields.
 */
using System;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class LoadingOverlayAnalytics : ILoadingOverlayAnalytics
    {
        private readonly IEventStream _eventStream;
        /// <summary>
        /// A null value means no overlay is being timed.
        /// </summary>
        private DateTime? _overlayStartTime;
        private string _currentContext;
        private string _currentOverlayType;

        public LoadingOverlayAnalytics(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        /// <summary>
        /// A second show before a hide restarts the timer and replaces the context, so only the
        /// latest show is reported.
        /// </summary>
        public void OnOverlayShown(string context, string overlayType)
        {
            _currentContext = context;
            _currentOverlayType = overlayType;
            _overlayStartTime = DateTime.UtcNow;
        }

        public void OnOverlayHidden()
        {
            // A hide without a prior show, or a second hide, writes nothing.
            if (_overlayStartTime.HasValue)
            {
                // The cast truncates fractional milliseconds, so 1234.9 ms becomes 1234.
                var duration = (long)(DateTime.UtcNow - _overlayStartTime.Value).TotalMilliseconds;
                _eventStream.Write(EsEvents.LoadingOverlayDuration(_currentContext, duration, _currentOverlayType));
                _overlayStartTime = null;
                _currentContext = null;
                _currentOverlayType = null;
            }
        }
    }
}
