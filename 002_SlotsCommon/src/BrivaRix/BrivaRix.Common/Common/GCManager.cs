/*
 * Runs garbage collections on request, gated by remote feature flags and scaled to device memory.
 * Init must run first: it stores the feature checker, event stream and device info, and derives
 * three memory thresholds from them. Until then, or until the feature checker reports ready, every
 * collect request returns without doing anything. GcCollect picks a path: skip when disabled, a
 * threshold-driven collection when the dynamic flag is on, or otherwise a full double collection.
 * Both collecting paths time the work, send the duration to the event stream and raise
 * GcCollected.
 */
namespace Slots.Common
{
    using Slots.Common.Analytics.EventStreaming;
    using Slots.Common.Analytics.EventStreaming.Events;
    using Slots.Common.DeviceInfo;
    using Slots.Common.FeatureChecker;
    using System;
    using System.Diagnostics;
    using System.Runtime;
    using Monosyne.Ext;
    using XLog;

    public static class GcManager
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GcManager));
        private static IFeaturesChecker _featuresChecker;
        private static IEventStream _eventStream;
        private static ILantavexDeviceInfo _deviceInfo;

        private static long _gen1MemoryThreshold;
        private static long _gen2MemoryThreshold;
        private static long _lohCompactThreshold;
        /// <summary>
        /// Free-memory floor for DynamicCollect: when available RAM is below 500 × 1024 × 1024, it
        /// forces a full collection.
        /// </summary>
        private static long _hardLimitMb = 500 * 1024 * 1024L;//500Mb
        private static bool _initialized = false;

        /// <summary>
        /// Raised after each completed collection, with its duration in milliseconds.
        /// </summary>
        public static event Action<int> GcCollected;

        public static void Init(IFeaturesChecker featuresChecker, IEventStream eventStream
            , ILantavexDeviceInfo deviceInfo)
        {
            _featuresChecker = featuresChecker;
            _eventStream = eventStream;
            _deviceInfo = deviceInfo;
            // Thresholds are fixed fractions of available plus app-used RAM, captured once here
            // and never recomputed. Example: 1,000 available plus 1,000 used gives 2,000, so the
            // LOH threshold is 1,200, gen 2 is 900 and gen 1 is 600.
            long maxRamMb = _deviceInfo.RamAvailable + _deviceInfo.RamUsageByApp;

            _lohCompactThreshold = (long)(maxRamMb * 0.6);
            _gen2MemoryThreshold = (long)(maxRamMb * 0.45);
            _gen1MemoryThreshold = (long)(maxRamMb * 0.3);

            _initialized = true;
        }

        private static bool IsFeaturesCheckerReady()
        {
            return _initialized && _featuresChecker.IsInitialized;
        }

        public static void GcCollect()
        {
            if (!IsFeaturesCheckerReady())
            {
                return;
            }

            // The disabled flag is checked first, so it wins even when the dynamic flag is also
            // on.
            if (_featuresChecker.IsEnabled(FeatureType.GCManagerCollectDisabled))
            {
                Log.Info("GCManager Collect skipped by segment");
                return;
            }
            if (_featuresChecker.IsEnabled(FeatureType.GCManagerCollectDynamic))
            {
                DynamicCollect();
                return;
            }

            DefaultCollect();
        }

        private static void DefaultCollect()
        {
            Log.Info("GCManager Default Collect start");
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Applies any pending LOH compaction mode before the full collection, so that
            // collection can use it.
            GcModeSetter.SetMode();
            // Collect, wait for finalizers, then collect again: objects released by finalizers
            // after the first pass are reclaimed by the second.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            stopwatch.Stop();
            var log = $"GCManager Default Collect finish, execution time : {stopwatch.ElapsedMilliseconds}ms";
            Log.Info(log);

            _eventStream?.Write(EsEvents.MonitoringGcDuration((int)stopwatch.ElapsedMilliseconds));
            GcCollected?.Invoke((int)stopwatch.ElapsedMilliseconds);
        }

        private static void DynamicCollect()
        {
            Log.Info("GCManager Dynamic Collect start");
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var totalUsedMemoryBefore = _deviceInfo.RamUsageByApp;
            Log.Info("RAM: " + totalUsedMemoryBefore.ToShortenedBytesString()
                     + " (A:" + _deviceInfo.RamAvailable.ToShortenedBytesString()
                     + "/T:" + _deviceInfo.RamTotal.ToShortenedBytesString() + ")");
            Log.Info("gen1 Threshold " + _gen1MemoryThreshold.ToShortenedBytesString()
                     + ", gen2 Threshold " + _gen2MemoryThreshold.ToShortenedBytesString()
                     + ",loh Threshold " + _lohCompactThreshold.ToShortenedBytesString());
            // Branches are tried from most to least urgent, and only the first match runs. Low
            // free RAM wins over usage; otherwise usage is compared with the thresholds from the
            // highest down. With the Init example, 1,000 used exceeds 900 but not 1,200, so an
            // optimized gen 2 collection runs. Only this first branch applies GcModeSetter.
            if (_deviceInfo.RamAvailable < _hardLimitMb)
            {
                Log.Info("Memory running low, forcing a gc collect on all generations, including LOH.");
                GcModeSetter.SetMode();
                GC.Collect();
            }
            else if (totalUsedMemoryBefore > _lohCompactThreshold)
            {
                Log.Info("Memory usage above Loh threshold. Forcing Gen 2 collection.");

                GC.Collect(2, GCCollectionMode.Forced);
            }
            else if (totalUsedMemoryBefore > _gen2MemoryThreshold)
            {
                Log.Info("Memory usage above Gen 2 threshold. Triggering Gen 2 collection.");

                GC.Collect(2, GCCollectionMode.Optimized);
            }
            else if (totalUsedMemoryBefore > _gen1MemoryThreshold)
            {
                Log.Info("Memory usage above Gen 1 threshold. Forcing Gen 1 collection.");

                GC.Collect(1, GCCollectionMode.Forced);
            }
            else
            {
                Log.Info("Memory usage below Gen 1 threshold. Triggering Gen 1 collection.");

                GC.Collect(1, GCCollectionMode.Optimized);
            }
            stopwatch.Stop();
            // Usage is read again after the collection; the difference can be negative if the app
            // allocated memory in the meantime.
            var totalFreed = totalUsedMemoryBefore - _deviceInfo.RamUsageByApp;
            var log = $"GCManager Dynamic Collect finish, execution time : {stopwatch.ElapsedMilliseconds}ms, "
                      + $"freed up memory: {totalFreed.BytesToMb()} MB";
            Log.Info(log);

            _eventStream?.Write(EsEvents.MonitoringGcDuration((int)stopwatch.ElapsedMilliseconds));
            GcCollected?.Invoke((int)stopwatch.ElapsedMilliseconds);
        }

        public static void GcCollectSubStage()
        {
            // Adds its own disable flag on top of GcCollect's checks. The skip message is logged
            // even when the manager is simply not ready yet.
            if (!IsFeaturesCheckerReady() ||
                _featuresChecker.IsEnabled(FeatureType.GCManagerCollectSubStageDisabled))
            {
                Log.Info("GCCollectSubStage skipped by segment");
                return;
            }

            GcCollect();
        }
    }

    public static class GcModeSetter
    {
        /// <summary>
        /// Default means the runtime setting is left untouched; any other value is written into
        /// GCSettings on every SetMode call.
        /// </summary>
        public static GCLargeObjectHeapCompactionMode LargeObjectHeapCompactionMode { get; set; } = GCLargeObjectHeapCompactionMode.Default;

        public static void SetMode()
        {
            if (LargeObjectHeapCompactionMode != GCLargeObjectHeapCompactionMode.Default)
                GCSettings.LargeObjectHeapCompactionMode = LargeObjectHeapCompactionMode;
        }
    }
}
