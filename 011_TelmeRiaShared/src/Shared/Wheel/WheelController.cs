/*
 * Drives a prize wheel through an ordered list of rotation states and reports angle, sector, state
 * and stop changes through events. Start resets to a placeholder state with index -1. Each time
 * the action activator ends, StartNext picks the state whose index is one higher, prepares it from
 * the current angle and stop sector, and runs it. The running state's angle updates are mapped to
 * a sector by the sector detector. When no next state exists, the pending WaitStopAsync task
 * completes with the stop sector and WheelStopped fires.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Utils.Tweeners;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Generic;
using Monosyne.Utils;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Wheel
{
    public class WheelController : IWheelController
    {
        private readonly IFramePulse _framePulse;
        private IWheelState _currentState;

        /// <summary>
        /// Index -1 with a zero-length action makes the first NextState lookup return the state
        /// with index 0.
        /// </summary>
        private readonly IWheelState _initState = new WheelStates.EmptyState(-1, new EmptyIntervalAction(0f));

        public IWheelSector StopSector { get; private set; }
        protected IWheelSector _currentSector;
        private float _currentAngle;
        private ActionActivator _actionActivator;
        private TaskCompletionSource<IWheelSector> _stopTcs;

        public event Action<IWheelSector> WheelStopped;
        public event Action<IWheelState> StateChanged;
        public event Action<IWheelSector> SectorChanged;
        public event Action<float> AngleChanged;

        public float CurrentAngle
        {
            get { return _currentAngle; }
            set { _currentAngle = value; OnAngleChanged(); }
        }

        public IReadOnlyList<IWheelSector> Sectors { get; }
        public IReadOnlyList<IWheelState> States { get; }
        public ISectorDetector SectorDetector { get; }

        public IWheelSector CurrentSector
        {
            get { return _currentSector; }
            private set
            {
                // SectorChanged fires only when the sector index changes, not on every angle
                // update inside one sector.
                var prevSector = _currentSector.Index; 
                _currentSector = value;
                if (prevSector != value.Index)
                {
                    OnSectorChanged();
                }
            }
        }

        public IWheelState CurrentState
        {
            get { return _currentState; }
            private set { _currentState = value; OnStateChanged(); }
        }

        /// <summary>
        /// States need consecutive indices: with the default builder the run goes -1, 0, 1, 2, 3,
        /// and then finding no match ends the spin, so a gap ends it early.
        /// </summary>
        private IWheelState NextState => States.FirstOrDefault(i => i.Index == _currentState.Index + 1);

        public WheelController(IFramePulse framePulse, IReadOnlyList<IWheelSector> sectors, IReadOnlyList<IWheelState> states, ISectorDetector sectorDetector, int startSectorIndex = 0, WheelSegmentType segmentType = WheelSegmentType.StartAngle)
        {
            _framePulse = framePulse;
            Sectors = sectors;
            States = states;
            SectorDetector = sectorDetector;
           _currentSector = Sectors.First(i => i.Index == startSectorIndex);
           // The median angle is used for MedianAngle and InsideWheel, the end angle for EndAngle,
           // and the start angle for the other listed types. An unlisted type throws
           // KeyNotFoundException.
           var angleDictionary = new Dictionary<WheelSegmentType, float>
           {
               { WheelSegmentType.StartAngle, _currentSector.Segment.StartAngle },
               { WheelSegmentType.MedianAngle, _currentSector.Segment.MedianAngle },
               { WheelSegmentType.EndAngle, _currentSector.Segment.EndAngle },
               { WheelSegmentType.Cell, _currentSector.Segment.StartAngle },
               { WheelSegmentType.CellByCell, _currentSector.Segment.StartAngle },
               { WheelSegmentType.Left, _currentSector.Segment.StartAngle },
               { WheelSegmentType.InsideWheel, _currentSector.Segment.MedianAngle },
               { WheelSegmentType.BounceIn, _currentSector.Segment.StartAngle },
           };
           CurrentAngle = angleDictionary[segmentType];
        }

        public void Start(IWheelSector stopSector)
        {
            if (CurrentState != null)
            {
                CurrentState.AngleChanged -= OnAngleChanged;
            }

            CurrentState = _initState;
            StopSector = stopSector;
            // Each Start creates a new completion source, so WaitStopAsync must be called after
            // Start to observe this spin.
            _stopTcs = new TaskCompletionSource<IWheelSector>();
            _actionActivator = new ActionActivator(_framePulse, null);
            _actionActivator.Ended += StartNext;
            StartNext();
        }

        public Task<IWheelSector> WaitStopAsync()
        {
            return _stopTcs.Task;
        }

        protected virtual void OnStopped()
        {
            _actionActivator.Ended -= StartNext;
            _stopTcs.SetResult(StopSector);
            WheelStopped?.Invoke(StopSector);
        }

        protected void OnStateChanged()
        {
            StateChanged?.Invoke(_currentState);
        }

        protected virtual void OnSectorChanged()
        {
            SectorChanged?.Invoke(_currentSector);
        }

        protected void OnAngleChanged()
        {
            AngleChanged?.Invoke(CurrentAngle);
        }

        private void StartNext()
        {
            var nextState = NextState;
            if (nextState == null)
            {
                OnStopped();
                return;
            }

            if (CurrentState != null)
            {
                CurrentState.AngleChanged -= OnAngleChanged;
            }

            CurrentState = nextState;
            CurrentState.PrepareAction(_currentAngle, StopSector);
            var nextStateAction = CurrentState.Action;
            // Detached again on the next state change, on Start or on Dispose, so that only the
            // running state moves the wheel.
            CurrentState.AngleChanged += OnAngleChanged;
            _actionActivator.Action = nextStateAction;
            _actionActivator.Start();
        }

        private void OnAngleChanged(float angle)
        {
            CurrentAngle = angle;
            // The state has already wrapped the angle into 0 to 360. First throws if the detector
            // matches no sector.
            CurrentSector = Sectors.First(s => SectorDetector.IsCurrentSector(s, angle));
        }

        public void Dispose()
        {
            if(_actionActivator != null)
                _actionActivator.Ended -= StartNext;
            // Completes any pending WaitStopAsync with the current stop sector, so awaiting code
            // resumes.
            _stopTcs?.TrySetResult(StopSector);
            if(CurrentState != null)
                CurrentState.AngleChanged -= OnAngleChanged;
            Sectors.ForEach(i => { i.Content.Dispose(); });
        }
    }
}
