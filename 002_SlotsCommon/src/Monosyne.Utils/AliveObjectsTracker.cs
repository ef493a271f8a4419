/*
 * Keeps a process-wide registry of weak references to objects, grouped by runtime type, so a
 * report can show which instances survive garbage collection. AddObject registers an object and
 * raises the live count allowed for its type. CheckAlive forces full collections and prunes dead
 * references. CheckMemoryLeaksInfo compares the surviving counts against the allowed counts and
 * raises ManagedLeaksFound. GetAliveAsString builds a text report from all of this plus manually
 * reported counters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using XLog;

namespace Monosyne.Utils
{
    public class AliveObjectsTracker
    {
        /// <summary>
        /// Raised by CheckMemoryLeaksInfo when at least one type exceeds its allowed live count,
        /// including when that check runs inside GetAliveAsString.
        /// </summary>
        public event Action ManagedLeaksFound;

        private static readonly Logger Log = LogManager.Default.GetLogger("AliveObjectsTracker");

        /// <summary>
        /// Lazy with a factory uses the default thread-safe mode, so the single instance is built
        /// on first access to Instance; the private constructor prevents any other instance.
        /// </summary>
        private static readonly Lazy<AliveObjectsTracker> _instance = new Lazy<AliveObjectsTracker>(() => new AliveObjectsTracker());

        public static AliveObjectsTracker Instance => _instance.Value;

        /// <summary>
        /// Free-form counters keyed by message; each update overwrites the previous value rather
        /// than adding to it.
        /// </summary>
        private readonly Dictionary<string, int> _manualTrackedObjects = new Dictionary<string, int>();
        private readonly Dictionary<Type, List<WeakReferenceWithName>> _trackedObjects = new Dictionary<Type, List<WeakReferenceWithName>>();
        /// <summary>
        /// Highest live count each type may reach before it is reported; AddObject only ever raises
        /// it.
        /// </summary>
        private readonly Dictionary<Type, int> _maxTypeCountInstances = new Dictionary<Type, int>();

        private readonly RefComparer _refComparer = new RefComparer();

        private AliveObjectsTracker() { }

        /// <summary>
        /// Because of the Conditional attributes, the compiler drops calls to this method unless
        /// DEV_BUILD or RELEASEMEMORY is defined where the call is made, so callers must not depend
        /// on its side effects.
        /// </summary>
        [Conditional("DEV_BUILD"), Conditional("RELEASEMEMORY")]
        public void AddObject(object target, int maxCountOfInstancesPerMoment = 1)
        {
            if (target == null)
            {
                return;
            }

            var type = target.GetType();

            try
            {
                if (!_trackedObjects.ContainsKey(type))
                {
                    _trackedObjects.Add(type, new List<WeakReferenceWithName>());
                }

                var newWeakReference = new WeakReferenceWithName(target);

                // A second registration of the same instance is skipped: RefComparer matches by
                // target identity, and dead entries have a null target, so they never match a live
                // object.
                if (!_trackedObjects[type].ToList().Contains(newWeakReference, _refComparer))
                {
                    _trackedObjects[type].Add(newWeakReference);
                }

                // Keeps the largest limit ever passed for a type, e.g. calls with 1, then 3, then
                // 2 leave the limit at 3.
                lock (_maxTypeCountInstances)
                {
                    if (!_maxTypeCountInstances.ContainsKey(type))
                    {
                        _maxTypeCountInstances.Add(type, maxCountOfInstancesPerMoment);
                    }
                    else if (_maxTypeCountInstances[type] < maxCountOfInstancesPerMoment)
                    {
                        _maxTypeCountInstances[type] = maxCountOfInstancesPerMoment;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, breaking into an attached debugger, so
                // tracking never throws into the caller.
                Log.Error("Error while adding object: " + type.Name, e);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        [Conditional("DEV_BUILD"), Conditional("RELEASEMEMORY")]
        public void UpdateManualTrackedObjects(string message, int count)
        {
            lock (_maxTypeCountInstances)
            {
                if (!_manualTrackedObjects.Keys.Contains(message))
                {
                    _manualTrackedObjects.Add(message, count);
                    return;
                }

                _manualTrackedObjects[message] = count;
            }
        }

        public string GetAliveAsString()
        {
            var sb = new StringBuilder();

            if (_manualTrackedObjects.Keys.Any())
            {
                sb.Append(Environment.NewLine + "Manual tracked objects: " + Environment.NewLine);
                foreach (var manual in _manualTrackedObjects.Keys)
                {
                    sb.Append(manual + ": " + _manualTrackedObjects[manual] + Environment.NewLine);
                }
            }

            // The inner Join already produces a single string, so the leak entries appear
            // comma-separated on one line.
            sb.Append(Environment.NewLine + "Possible Memory leaks:" +
                Environment.NewLine +
                string.Join(Environment.NewLine, string.Join(", ", CheckMemoryLeaksInfo())) +
                Environment.NewLine + "------");

            sb.Append(Environment.NewLine + "Alive objects: " + Environment.NewLine);

            // Prunes collected references so the listing below counts only survivors.
            CheckAlive();

            var res = new List<string>();
            var typeKeysToRemove = _trackedObjects.Keys.ToList();
            foreach (var type in typeKeysToRemove)
            {
                if (_trackedObjects[type].Count != 0)
                {
                    // A count is shown only for more than one instance, e.g. three live instances
                    // of a type Foo give "Foo [3]", while one gives just "Foo".
                    var count = _trackedObjects[type].Count > 1 ? string.Format(" [{0}]", _trackedObjects[type].Count) : string.Empty;
                    res.Add(type.Name + count + Environment.NewLine);
                }
            }

            // Lines are sorted alphabetically, so type names come out in a stable order.
            sb.Append(string.Join(string.Empty, res.OrderBy(x => x).ToList()));

            sb.Append(Environment.NewLine + "Loaded Content managers:" +
                Environment.NewLine +
                string.Join(Environment.NewLine, PerformanceCollector.LoadedContentManagers) +
                Environment.NewLine + "------");

            return sb.ToString();
        }

        public List<string> CheckMemoryLeaksInfo()
        {
            var possibleMemoryLeaks = new List<string>();

            CheckAlive();

            foreach (var type in _trackedObjects.Keys.ToList())
            {
                if (_trackedObjects[type].Count == 0)
                {
                    continue;
                }

                // A type with no recorded limit is allowed one instance; e.g. with a limit of 2,
                // three survivors add "Foo[3]", while two survivors add nothing.
                if (_trackedObjects[type].Count > (_maxTypeCountInstances.ContainsKey(type) ? _maxTypeCountInstances[type] : 1))
                {
                    possibleMemoryLeaks.Add(string.Format("{0}[{1}]", type.Name, _trackedObjects[type].Count));
                }
            }

            possibleMemoryLeaks = possibleMemoryLeaks.OrderBy(x => x).ToList();

            if (possibleMemoryLeaks.Any())
            {
                ManagedLeaksFound?.Invoke();
            }

            return possibleMemoryLeaks;
        }

        /// <summary>
        /// Returns the surviving references for the given type, or for every tracked type when the
        /// argument is null; an untracked type yields an empty list.
        /// </summary>
        public List<WeakReferenceWithName> CheckAlive(Type typeOfObject = null)
        {
            // Collecting, waiting for finalizers, then collecting again also reclaims objects that
            // stayed alive only until their finalizers ran.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            var stillAlive = new List<WeakReferenceWithName>();

            var workType = new List<Type>();

            if (typeOfObject == null)
            {
                workType = _trackedObjects.Keys.ToList();
            }
            else
            {
                workType.Add(typeOfObject);
            }

            foreach (var type in workType)
            {
                var aliveWeakRef = new List<WeakReferenceWithName>();

                if (_trackedObjects.Keys.Contains(type))
                {
                    foreach (var refItem in _trackedObjects[type].ToList())
                    {
                        if (refItem.Target != null)
                        {
                            stillAlive.Add(refItem);
                            aliveWeakRef.Add(refItem);
                        }
                    }
                    // Each processed type's list is replaced by its survivors, so dead weak
                    // references are dropped for good.
                    _trackedObjects[type] = aliveWeakRef;
                }
            }

            return stillAlive;
        }
    }
}
