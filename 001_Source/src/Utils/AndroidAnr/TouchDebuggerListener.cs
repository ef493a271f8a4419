/*
 * Watches touch actions while the touch-tracking feature is on and logs the scene's widgets when a
 * touch lasts too long. Each started touch gets a timer controller, keyed by the touch guid and
 * labeled with the event type name and guid. When that timer elapses, the widget logger is called
 * with the label. Ending the touch stops the timer and returns the controller to a pool of at most
 * ten, and one lock guards the dictionary and pool calls.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.Analytics.ANRs;
using Slots.Common.Scene.Components;
using XLog;

namespace ZALVETIA.Android.Common.ANRs.Utils
{
    public class TouchDebuggerListener : TouchDebuggerListenerBase
    {
        /// <summary>
        /// Pool limit: a controller returned while ten are already kept is disposed.
        /// </summary>
        private const int MaxTouchObjectsCached = 10;

        private readonly ITouchDebugger _touchDebugger;
        private readonly ITouchDebuggerLogger _widgetsLogger;
        private readonly Logger _logger = LogManager.Default.GetLogger("TouchDebuggerListener");
        private readonly IDictionary<string, TouchDataController> _currentTouches = new Dictionary<string, TouchDataController>();
        private readonly TouchDataControllerPool<TouchDataController> _cache = new TouchDataControllerPool<TouchDataController>(MaxTouchObjectsCached);
        private readonly object _lock = new object();

        public TouchDebuggerListener(
            ITouchDebugger touchDebugger,
            ITouchDebuggerLogger widgetsLogger,
            Slots.Common.FeatureChecker.IFeaturesChecker featuresChecker)
            : base(featuresChecker)
        {
            _touchDebugger = touchDebugger;
            _widgetsLogger = widgetsLogger;
            Initialize();
        }

        protected override void DoSubscribe()
        {
            _touchDebugger.TouchActionStarted += OnTouchActionStarted;
            _touchDebugger.TouchActionEnded += OnTouchActionEnded;
        }

        protected override void DoUnsubscribe() {
            _touchDebugger.TouchActionStarted -= OnTouchActionStarted;
            _touchDebugger.TouchActionEnded -= OnTouchActionEnded;
        }

        // The component manager names a touch by its guid and its event.
        private void OnTouchActionStarted(Guid guid, Monosyne.Events.Event e) => OnTouchActionStarted(e?.GetType().Name, guid.ToString());

        /// <summary>
        /// End events carry no event, so the tag is null.
        /// </summary>
        private void OnTouchActionEnded(Guid guid) => OnTouchActionEnded(null, guid.ToString());

        private void OnTouchActionStarted(string tag, string guid)
        {
            lock (_lock)
            {
                // A repeated start for the same guid restarts its timer with the new label instead
                // of adding a second controller.
                if (_currentTouches.TryGetValue(guid, out var val))
                {
                    _logger.Info("Action started but already found in dictionary (guid " + guid + ")");
                    val.Configure(tag + " - " + guid, OnTimerElapsed);
                    return;
                }

                var identifier = tag + " - " + guid;
                // Taken from the pool or created new; Configure restarts any timer still running.
                var controller = _cache.Get();
                controller.Configure(identifier, OnTimerElapsed);
                _currentTouches.Add(guid, controller);
            }
        }

        /// <summary>
        /// Called from the timer's thread, outside the lock.
        /// </summary>
        private void OnTimerElapsed(string identifier)
        {
            _widgetsLogger.LogWidgets(identifier);
        }

        private void OnTouchActionEnded(string tag, string guid)
        {
            lock (_lock)
            {
                if (_currentTouches.TryGetValue(guid, out var val))
                {
                    val.StopTimer();
                    // Removed from the dictionary before going back to the pool, so a pooled
                    // controller is never still keyed to a touch.
                    _currentTouches.Remove(guid);
                    _cache.Return(val);
                    return;
                }

                // An end with no matching start is only logged.
                _logger.Info("Action ended but not found in dictionary (guid " + guid + ")");
            }
        }

        public override void Dispose()
        {
            // Base Dispose runs first, detaching from the feature checker and the touch events, so
            // later touch events no longer reach this listener.
            base.Dispose();
            lock (_lock)
            {
                foreach (var guid in _currentTouches.Keys)
                {
                    // Active controllers are disposed directly rather than returned to the pool;
                    // the pool's kept controllers are then disposed by Clear.
                    _currentTouches[guid].Dispose();
                }

                _currentTouches.Clear();
                _cache.Clear();
            }
        }
    }
}
