/*
 * Raises TimeIsUp repeatedly at a fixed interval by chaining CountdownWrapper instances. OnStart
 * calls RefreshTimer, which disposes any previous wrapper and starts a fresh one ending
 * loopIterationDuration from now. When it completes, CompletedAction raises TimeIsUp and calls
 * RefreshTimer again. OnStop and OnDispose free the wrapper, which ends the loop.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Monosyne;

namespace Slots.Common.Timer
{
    public class LoopedTimerController : ControllerBase
    {
        private readonly IFramePulse _framePulse;
        private CountdownWrapper _countdownWrapper;
        private readonly TimeSpan _loopIterationDuration;

        public event Action TimeIsUp;

        public LoopedTimerController(IFramePulse framePulse, TimeSpan loopIterationDuration)
        {
            _framePulse = framePulse;
            _loopIterationDuration = loopIterationDuration;
        }

        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        public void RefreshTimer()
        {
            // A zero duration is rejected here, on every refresh, not in the constructor.
            if (_loopIterationDuration == default(TimeSpan))
            {
                throw new ArgumentException("LoopedTimerController: _loopIterationDuration is not set.");
            }

            // Freeing first unhooks the old wrapper's frame handler before a new wrapper
            // subscribes.
            FreeTimer();
            // Once disposal is requested no new wrapper is created, so a completion cannot restart
            // the loop.
            if(DisposeToken.IsCancellationRequested)
                return;
            _countdownWrapper = new CountdownWrapper(_framePulse);
            // The update callback does nothing; only completion matters. For a 30-second duration,
            // TimeIsUp is raised about every 30 seconds.
            _countdownWrapper.Initialize(timeSpan =>
            {
            },DateTime.UtcNow.Add(_loopIterationDuration), CompletedAction);
        }

        private void CompletedAction()
        {
            TimeIsUp?.Invoke();
            RefreshTimer();
        }

        public void FreeTimer()
        {
            if (_countdownWrapper != null)
            {
                _countdownWrapper.Dispose();
                _countdownWrapper = null;
            }
        }

        protected override void OnStart()
        {
            RefreshTimer();
        }

        protected override void OnStop()
        {
            FreeTimer();
        }

        protected override void OnDispose()
        {
            FreeTimer();
        }
    }
}
