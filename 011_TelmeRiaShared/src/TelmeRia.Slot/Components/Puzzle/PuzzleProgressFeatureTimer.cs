/*
 * Works out the puzzle feature's deadline from the Stop state's current response. On a read that
 * finds the TimeLeft feature, it caches the feature's first value as seconds and stores now plus
 * that many seconds, and later reads return that stored time. Until such a feature is found, each
 * read returns DateTime.Now. End sends TimerFinished only once a time has been cached.
 */
using System;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common;


namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    internal class PuzzleProgressFeatureTimer
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IEventAggregator _eventAggregator;
        private int _timeLeft;
        private DateTime _startDateTime;

        public PuzzleProgressFeatureTimer(IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator)
        {
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
        }

        public DateTime StartDateTime
        {
            get
            {
                // Zero means not yet resolved, so a feature value of 0 also leaves it unresolved
                // and the next read looks again.
                if (_timeLeft == 0)
                {
                    var spinResponse = _stateMachine.Stop.CurrentResponse;
                    var feature = spinResponse?.Features.FirstOrDefault(x => x.TriggerType == PuzzleProgressConstants.TimeLeft);
                    if (feature != null)
                    {
                        // The cast truncates the value. Example: 90 gives a deadline 90 seconds
                        // after this read.
                        _timeLeft = (int)feature.Values.First();
                        return _startDateTime = DateTime.Now.AddSeconds(_timeLeft);
                    }
                    return DateTime.Now;
                }
                return _startDateTime;
            }
        }
        
        public void End()
        {
            if (_timeLeft != 0)
            {
                _eventAggregator.SendMessage<PuzzleProgressFeatureEvents.TimerFinished>();
            }
        }
    }
}
