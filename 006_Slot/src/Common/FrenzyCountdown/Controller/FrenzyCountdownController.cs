/*
 * Runs the frenzy countdown on frame pulses and reports progress through public callbacks.
 * InitTimer stores the duration and raises OnTimerCreated, optionally starting at once.
 * StartTimers turns the stored duration into an absolute UTC end time and builds two countdown
 * wrappers: one ends at expiry and feeds updates and expiry, the other ends the alert threshold
 * earlier and only signals the alert. Natural expiry clears IsTimerActive, publishes
 * FrenzyExpiredEvent and raises OnTimerExpired.
 */
using System;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Events;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;
using Monosyne;
using Slots.Common;
using Slots.Common.Timer;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Controller
{
    public class FrenzyCountdownController : IDisposable
    {
        public Action<TimeSpan> OnTimerCreated;
        public Action<TimeSpan> OnTimerStarted;
        public Action<TimeSpan> OnTimerUpdated;
        public Action OnTimerAlerted;
        public Action OnTimerExpired;
        
        private readonly IFrenzyCountdownConfig _frenzyCountdownConfig;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;

        private CountdownWrapper _frenzyCountdownWrapper;
        private CountdownWrapper _alertCountdownWrapper;
        public bool IsTimerActive { get; private set; }
        
        private TimeSpan _timeSpan = TimeSpan.Zero;

        public FrenzyCountdownController(IFrenzyCountdownConfig frenzyCountdownConfig, IEventAggregator eventAggregator, IFramePulse framePulse)
        {
            _frenzyCountdownConfig = frenzyCountdownConfig;
            _eventAggregator = eventAggregator;
            _framePulse = framePulse;
        }

        public void InitTimer(TimeSpan timeSpan, bool start = false)
        {
            _timeSpan = timeSpan;
            // IsTimerActive follows the start flag here, so a timer created without starting
            // reports inactive until StartTimers runs.
            IsTimerActive = start;

            OnTimerCreated?.Invoke(timeSpan);

            if (start)
            {
                StartTimers();
            }
        }

        public void StartTimers()
        {
            IsTimerActive = true;
            var frenzyEndDateTime = DateTime.UtcNow + _timeSpan;
            // Example: a 60-second span with the default threshold of 10 puts the alert 50 seconds
            // after start; a span shorter than the threshold puts the alert time before now.
            var alertStartDateTime = frenzyEndDateTime.AddSeconds(-_frenzyCountdownConfig.CountdownAlertThreshold);
            
            // Each call builds fresh wrappers from the current time, so the countdown restarts
            // from the full stored span rather than resuming.
            _frenzyCountdownWrapper = new CountdownWrapper(_framePulse);
            _frenzyCountdownWrapper.Initialize(TimerUpdated, frenzyEndDateTime, TimerExpired);
            _frenzyCountdownWrapper.ThrottlingInterval = 10000;
            
            _alertCountdownWrapper = new CountdownWrapper(_framePulse);
            // The alert wrapper discards its ticks; only its completion callback matters.
            _alertCountdownWrapper.Initialize(t => { }, alertStartDateTime, TimerAlerted);
            _alertCountdownWrapper.ThrottlingInterval = 10000;
           
            TimerStarted(_timeSpan);
        }
        
        public void StopTimers()
        {
            IsTimerActive = false;
            _frenzyCountdownWrapper?.Dispose();
            _alertCountdownWrapper?.Dispose();
        }

        /// <summary>
        /// Stops both wrappers before raising OnTimerExpired, so listeners see the timer inactive;
        /// unlike natural expiry, no FrenzyExpiredEvent is published.
        /// </summary>
        public void TimerCompleted()
        {
            StopTimers();
            OnTimerExpired?.Invoke();
        }
        
        private void TimerStarted(TimeSpan timeSpan)
        {
            OnTimerStarted?.Invoke(timeSpan);
        }

        private void TimerExpired()
        {
            IsTimerActive = false;
            _eventAggregator.SendMessageAsync<FrenzyExpiredEvent>();
            OnTimerExpired?.Invoke();
        }

        private void TimerAlerted()
        {
            OnTimerAlerted?.Invoke();
        }
        
        private void TimerUpdated(TimeSpan timeSpan)
        {
            OnTimerUpdated?.Invoke(timeSpan);
        }

        public void Dispose()
        {
            _frenzyCountdownWrapper?.Dispose();
            _alertCountdownWrapper?.Dispose();
        }
    }
}
