/*
 * Moves a train along Y on every frame pulse while it is not steady: the head and all on-screen
 * carriages advance by the current speed. A pooled carriage is placed one spacing behind the last
 * piece once that gap has cleared the initial position. Each placed carriage shows the next prize
 * from a queue that SetPrizes builds and SetWins partly overwrites. When the carriage with the
 * first win is placed, the train brakes until that carriage nears the stop position, then stops
 * the sound and completes the task from RollStartAsync. SetWins relies on SetPrizes having run,
 * and Reset returns every carriage to the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot
{
    /// <summary>
    /// The rolling train of slot 248: its head sets off from the initial position, pulling carriages that come on
    /// screen one after another, each with the next prize of the queue (the prizes repeated _queueMultiplier times);
    /// the wins are put in the queue's last repetition, and the train brakes so that the carriage of the first win
    /// stops at the stop position. Each frame moves it (and puts the carriages past the off screen position off).
    /// </summary>
    public class TrainController : ITrainController, IDisposable
    {
        /// <summary>
        /// Speeds are position units per frame pulse, because Update adds them once per pulse
        /// without using the elapsed time; at 0.2 per pulse the train reaches 15 after about 75
        /// pulses.
        /// </summary>
        private const float MaxSpeed = 15.0f;
        private const float Acceleration = 0.2f;
        /// <summary>
        /// Serves both as the lowest braking speed and as the stop tolerance: braking ends once the
        /// win carriage is within 0.5 of the stop position.
        /// </summary>
        private const float MinSpeed = 0.5f;

        protected readonly IFramePulse _framePulse;
        protected readonly IReadOnlyDictionary<int, WheelPrize> _allPrizes;
        protected readonly IHeadCarriage _train;
        protected readonly float _initialPosition;
        protected readonly float _stopPosition;
        protected readonly float _offScreenPosition;
        protected readonly ITrainSound _trainSound;
        /// <summary>
        /// Pool of idle carriages; carriages are taken from the front and returned to the back, so
        /// they are reused in rotation.
        /// </summary>
        protected readonly List<ICarriage> _offScreenItems;
        protected readonly List<ICarriage> _onScreenItems = new List<ICarriage>();
        protected List<int> _currentPrizes = new List<int>();
        /// <summary>
        /// Three repetitions give two full rounds of prizes before the wins, which are written into
        /// the last repetition.
        /// </summary>
        protected int _queueMultiplier = 3;
        /// <summary>
        /// With fewer than two carriages given this is 0, and each new carriage is then placed at
        /// the same Y as the piece ahead of it.
        /// </summary>
        protected float _spaceBeetweenItems;
        protected int _prizesSequenceLength;
        /// <summary>
        /// Index in _currentPrizes of the prize on the most recently placed carriage; -1 means no
        /// carriage has been placed yet.
        /// </summary>
        protected int _prizeIndex = -1;
        /// <summary>
        /// Stays -1 until SetWins runs; while it is -1, RollStartAsync completes at once and the
        /// train does not move.
        /// </summary>
        protected int _winStartIndex = -1;
        protected float _currentSpeed;
        protected TrainState _state = TrainState.Steady;
        /// <summary>
        /// The head or carriage placed most recently; the next carriage is spaced behind it.
        /// </summary>
        protected ICarriage _last;
        /// <summary>
        /// Braking measures the distance from this carriage to the stop position.
        /// </summary>
        protected ICarriage _stopCursor;
        protected TaskCompletionSource<bool> _tcs;

        public TrainController(IFramePulse framePulse, IReadOnlyDictionary<int, WheelPrize> allPrizes, IHeadCarriage train,
            List<ICarriage> carriages, float initialPosition, float stopPosition, float offScreenPosition, ITrainSound trainSound)
        {
            _framePulse = framePulse;
            _allPrizes = allPrizes;
            _train = train;
            _initialPosition = initialPosition;
            _stopPosition = stopPosition;
            _offScreenPosition = offScreenPosition;
            _trainSound = trainSound;
            // The list is copied so that moving carriages between the pools leaves the caller's
            // list unchanged.
            _offScreenItems = new List<ICarriage>(carriages);
            // For example, carriages at Y 100 and 40 give a spacing of 60.
            _spaceBeetweenItems = carriages.Count > 1 ? Math.Abs(carriages[0].PositionY - carriages[1].PositionY) : 0;
            _last = train;
            if (_framePulse != null)
            {
                _framePulse.FramePulsate += OnFramePulsate;
            }
        }

        private void OnFramePulsate(float elapsed) => Update();

        public void Dispose()
        {
            if (_framePulse != null)
            {
                _framePulse.FramePulsate -= OnFramePulsate;
            }
        }

        public void SetPrizes(IReadOnlyList<int> prizes)
        {
            _prizesSequenceLength = prizes.Count;
            // For example, prizes [4,7,9] become [4,7,9,4,7,9,4,7,9].
            _currentPrizes = Enumerable.Repeat(prizes, _queueMultiplier).SelectMany(p => p).ToList();
            _prizeIndex = -1;
        }

        public virtual void SetWins(IReadOnlyList<int> wins)
        {
            // With 3 prizes the wins start at index 6: wins [2,5] turn [4,7,9,4,7,9,4,7,9] into
            // [4,7,9,4,7,9,2,5,9]. Wins beyond the queue's end are appended.
            _winStartIndex = _prizesSequenceLength * (_queueMultiplier - 1);
            for (var i = 0; i < wins.Count; i++)
            {
                if (_winStartIndex + i < _currentPrizes.Count)
                {
                    _currentPrizes[_winStartIndex + i] = wins[i];
                }
                else
                {
                    _currentPrizes.Add(wins[i]);
                }
            }
        }

        public virtual void RollOut()
        {
            // Puts the head back at the start and makes it the spacing reference; the train only
            // moves after RollStartAsync sets a moving state.
            _train.PositionY = _initialPosition;
            _last = _train;
            _train.Start();
            _trainSound.Start();
        }

        public Task RollStartAsync(CancellationToken token)
        {
            var tcs = new TaskCompletionSource<bool>();
            _tcs = tcs;
            // Cancelling the token cancels the returned task but does not stop the train; the
            // registration is disposed however the task ends.
            var registration = token.Register(() => tcs.TrySetCanceled());
            tcs.Task.ContinueWith(_ => registration.Dispose(), TaskScheduler.Default);
            _currentSpeed = 0;
            _state = _winStartIndex < 0 ? TrainState.Steady : TrainState.Accelerating;
            if (_state == TrainState.Steady)
            {
                _tcs.TrySetResult(true);
            }

            return _tcs.Task;
        }

        public void Reset()
        {
            _state = TrainState.Steady;
            // Goes backwards because PutOffScreen removes items from _onScreenItems by index.
            for (var i = _onScreenItems.Count - 1; i >= 0; i--)
            {
                PutOffScreen(i);
            }

            _train.PositionY = _initialPosition;
            _last = _train;
            _currentPrizes.Clear();
            _prizeIndex = -1;
            _winStartIndex = -1;
            _currentSpeed = 0;
        }

        protected virtual void Update()
        {
            if (_state == TrainState.Steady)
            {
                return;
            }

            var speed = UpdateSpeed();
            _train.PositionY += speed;
            _onScreenItems.ForEach(c => c.PositionY += speed);

            // At most one carriage enters per pulse. Example: with initial position 0 and spacing
            // 60, a head moving from 58 to 61 places a carriage at 1.
            if (_last.PositionY - _spaceBeetweenItems >= _initialPosition && _offScreenItems.Any() && _prizeIndex + 1 < _currentPrizes.Count)
            {
                _prizeIndex++;
                var positionY = _last.PositionY - _spaceBeetweenItems;
                _last = _offScreenItems[0];
                _last.PositionY = positionY;
                // The queued value is a key into the prize dictionary.
                _last.SetWin(_allPrizes[_currentPrizes[_prizeIndex]]);
                _offScreenItems.RemoveAt(0);
                _onScreenItems.Add(_last);
                // Braking starts as soon as the first win's carriage is placed, not when it gets
                // near the stop position.
                if (_prizeIndex == _winStartIndex)
                {
                    StartBraking(_last);
                }
            }

            // Goes backwards so that removals skip no item; each removed carriage is parked at the
            // off-screen position and returned to the pool.
            for (var i = _onScreenItems.Count - 1; i >= 0; i--)
            {
                if (_onScreenItems[i].PositionY > _offScreenPosition)
                {
                    PutOffScreen(i);
                }
            }
        }

        protected float UpdateSpeed()
        {
            if (_state == TrainState.Accelerating)
            {
                Accelerate();
            }
            else if (_state == TrainState.Braking)
            {
                Brake();
            }

            // Returns 0 on the pulse where Brake switches to Steady, so the train does not move on
            // that pulse.
            return _state == TrainState.Steady ? 0 : _currentSpeed;
        }

        protected virtual void PutOffScreen(int index)
        {
            var carriage = _onScreenItems[index];
            carriage.PositionY = _offScreenPosition;
            _onScreenItems.RemoveAt(index);
            _offScreenItems.Add(carriage);
        }

        protected virtual void Accelerate()
        {
            if (_currentSpeed < MaxSpeed)
            {
                _currentSpeed += Acceleration;
            }
        }

        protected void StartBraking(ICarriage stopCursor)
        {
            _stopCursor = stopCursor;
            _state = TrainState.Braking;
        }

        protected virtual void Brake()
        {
            var distance = _stopPosition - _stopCursor.PositionY;
            // Each braking step is shorter than the remaining distance, so the cursor never passes
            // the stop position; the train halts within 0.5 of it, without snapping to it.
            if (distance <= MinSpeed)
            {
                _state = TrainState.Steady;
                // The sound's stop task is not awaited, so the roll task completes without waiting
                // for the sound to stop.
                _trainSound.StopAsync();
                _tcs?.TrySetResult(true);
                return;
            }

            // A distance of 100 caps the speed at 10 and a distance of 20 caps it at 2; below a
            // distance of 5 the speed stays at 0.5. Because the current speed is also an upper
            // bound, the train never speeds up while braking.
            _currentSpeed = Math.Max(MinSpeed, Math.Min(_currentSpeed, distance / 10f));
        }
    }
}
