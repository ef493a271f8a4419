/*
 * Records how long each loading step takes during startup. For each step it keeps the first timing
 * as a log line and in a map from step to timing. ClientReady must come after LateInitialize has
 * supplied the event stream. It appends the total elapsed time, writes the whole log to the
 * logger, sends one event per stored step, and stops further profiling.
 */
using System.Collections.Generic;
using System.Text;
using Core.Utils;
using Monosyne;
using Slots.Common.Analytics.EventStreaming.Events;
using XLog;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public class GameLoadingController
    {
        public StringBuilder LogsString => _logsString;

        private readonly Game _game;
        private readonly Dictionary<LoadingTimeStep, long> _result = new Dictionary<LoadingTimeStep, long>();
        private StringBuilder _logsString = new StringBuilder();
        private IEventStream _eventStream = null;
        private bool _clientReady;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GameLoadingController));

        public GameLoadingController(Game game)
        {
            _game = game;
        }

        public void LateInitialize(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        /// <summary>
        /// Returns null once the client is ready, so callers must handle a null measurement; steps
        /// profiled after that are neither logged nor sent.
        /// </summary>
        public StopwatchHelper.Measurement Profile(LoadingTimeStep loadingTimeStep)
        {
            if (_clientReady)
                return null;

            // Declared before the call so the callback closure can read the returned measurement's
            // Timing; this relies on the callback running after the variable has been assigned.
            StopwatchHelper.Measurement measurement = null;
            measurement = StopwatchHelper.Profile(
                $"[{_game.TotalTime.TotalMilliseconds:N0} ms] {loadingTimeStep}",
                stepLocalLog =>
                {
                    // Only the first completion of a step is kept, so a step profiled twice keeps
                    // its first timing and log line.
                    if (!_result.ContainsKey(loadingTimeStep))
                    {
                        _logsString = _logsString.AppendLine(stepLocalLog);
                        _result.Add(loadingTimeStep, measurement.Timing);
                    }
                });

            return measurement;
        }

        public void ClientReady()
        {
            if (!_clientReady)
            {
                _clientReady = true;
                // The total-time line goes only into the log text and is not added to _result, so
                // no event is sent for it.
                _logsString.AppendLine(
                    $"{LoadingTimeStep.TotalTime} [{_game.TotalTime.TotalMilliseconds:N0} ms]");
                Log.Info($"{System.Environment.NewLine}{_logsString?.ToString()}");
                SendDurationsToEventStream();
            }
        }

        private void SendDurationsToEventStream()
        {
            // Without LateInitialize the timings are logged but not sent, and since _clientReady
            // is already set, a later ClientReady call does not retry.
            if (_eventStream == null)
            {
                Log.Error("LateInitialize wasn't called or called with null parameter.");
                return;
            }
            
            foreach (var record in _result)
            {
                _eventStream.Write(EsEvents.LoadingStepCompleted(record.Key.ToString(), record.Value, LoadingFunnelIdProvider.GetLoadingFunnelId()));
            }
        }
    }
}
