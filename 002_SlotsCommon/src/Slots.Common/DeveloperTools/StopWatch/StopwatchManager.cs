/*
 * Records named time slices within sessions and keeps a bounded history of finished sessions.
 * StartTag closes any open tag before starting the next, so tags are sequential. StopSession
 * closes the open tag and adds the leftover time as "unmeasured", or the whole time as "Default"
 * when nothing was tagged. It then stores a copy of the entries in a queue that drops the oldest,
 * and logs it if enabled.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XLog;

namespace Slots.Common.DeveloperTools.StopWatch
{
    public class StopwatchManager
    {
        private const int DefaultMaxEntries = 10;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StopwatchManager));

        private readonly List<StopWatchSessionInfo> _currentSession = new List<StopWatchSessionInfo>();
        private readonly Queue<List<StopWatchSessionInfo>> _sessions;
        private readonly Stopwatch _sessionWatch = new Stopwatch();
        private readonly Stopwatch _tagWatch = new Stopwatch();
        private readonly bool _logEachSession;
        private readonly int _maxEntries;
        private string _currentTag;

        public int SessionsCount => _sessions.Count;

        public StopwatchManager(int maxEntries = DefaultMaxEntries, bool logEachSession = true)
        {
            _logEachSession = logEachSession;
            // Zero or negative limits fall back to 10.
            _maxEntries = maxEntries > 0 ? maxEntries : DefaultMaxEntries;
            _sessions = new Queue<List<StopWatchSessionInfo>>(_maxEntries);
        }

        public void StartSession()
        {
            _sessionWatch.Restart();
            // Reset rather than restarted: the tag clock only runs once StartTag is called.
            _tagWatch.Reset();
        }

        public void StopSession()
        {
            _sessionWatch.Stop();
            StopTag();
            AddUntaggedTime();
            // Stores a copy, because _currentSession is cleared below and reused for the next
            // session.
            var session = new List<StopWatchSessionInfo>(_currentSession);
            Push(session);
            if (_logEachSession)
            {
                StopWatchLogger.Print(session);
            }

            _currentSession.Clear();
        }

        public void StartTag(string tag)
        {
            StopTag();
            _currentTag = tag;
            _tagWatch.Restart();
        }

        public void StopTag()
        {
            if (_currentTag != null)
            {
                _tagWatch.Stop();
                _currentSession.Add(new StopWatchSessionInfo(_currentTag, _tagWatch.Elapsed.TotalMilliseconds));
                _currentTag = null;
            }
        }

        private void AddUntaggedTime()
        {
            if (_currentSession.Count > 0)
            {
                var totalTagTime = _currentSession.Sum(x => x.Time);
                // For example, a 500 ms session with tags of 120 and 300 ms records 80 ms as
                // unmeasured.
                var untaggedTime = _sessionWatch.Elapsed.TotalMilliseconds - totalTagTime;
                _currentSession.Add(new StopWatchSessionInfo("unmeasured", untaggedTime));
            }
            else
            {
                _currentSession.Add(new StopWatchSessionInfo("Default", _sessionWatch.Elapsed.TotalMilliseconds));
            }
        }

        public void Reset()
        {
            // Finalizes and pushes the session in progress, logging it if enabled, before the
            // history is wiped.
            StopSession();
            StopTag();
            _sessions.Clear();
            _currentSession.Clear();
        }

        private void Push(List<StopWatchSessionInfo> session)
        {
            // At the limit the oldest session is dropped; with 10 allowed, the eleventh push
            // evicts the first.
            if (_sessions.Count >= _maxEntries)
            {
                _sessions.Dequeue();
            }

            _sessions.Enqueue(session);
        }
    }


    public struct StopWatchSessionInfo
    {
        public string Tag;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public double Time;

        public StopWatchSessionInfo(string tag, double time)
        {
            Tag = tag;
            Time = time;
        }
    }
}
