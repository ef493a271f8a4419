/*
 * Drives a vertical prize wheel as a train of carriages. Items move down in Y from a pool of
 * off-screen items, each given the next prize from a queued sequence. SetWins splices the server's
 * wins into that queue. When the queue reaches the first win, braking starts on that item. Brake
 * then slows the wheel by the distance still to go and completes the roll once it has nearly
 * stopped. Call RollOut to start a roll, and SetWins before the queue reaches the win position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot271.Wheel
{
    public class Slot271WheelController : TrainController
    {
        /// <summary>
        /// Number of items laid out in one go when a roll starts.
        /// </summary>
        private const int CapacityOfWheel = 7;
        private const float LowSpeed = 3.0f;
        private const float PartIndexBeforeWin = 0.75f;
        private const float SpeedUpOfWheel = 0.10f;
        private const float SlowDownOfWheel = 0.20f;
        
        public Slot271WheelController(
            IFramePulse framePulse,
            IReadOnlyDictionary<int, WheelPrize> allPrizes,
            IHeadCarriage train,
            List<ICarriage> carriages,
            float initialPosition,
            float stopPosition,
            float offScreenPosition,
            ITrainSound trainSound)
            : base(framePulse, allPrizes, train, carriages, initialPosition, stopPosition, offScreenPosition, trainSound)
        {
            // Spacing comes from the first two carriages, so at least two are needed. A positive
            // value means each earlier carriage sits lower in Y.
            _queueMultiplier = 4;
            _spaceBeetweenItems = carriages[0].PositionY - carriages[1].PositionY;
        }

        //Start each roll
        public override void RollOut()
        {
            _train.PositionY = _initialPosition;
            _train.Start();
            _trainSound.Start();
            _last = _train;
            ResetReel();
        }

        /// <summary>
        /// Parks the train off screen and chains seven pool items above it, each one spacing higher
        /// than the last and given the next queued prize. Each step advances _prizeIndex.
        /// </summary>
        private void ResetReel()
        {
            _train.PositionY = _offScreenPosition;
            for (var i = 0; i < CapacityOfWheel; i++)
            {
                _prizeIndex++;
                var positionY = _last.PositionY - _spaceBeetweenItems;
                _last = _offScreenItems[0];
                _last.PositionY = positionY;
                _last.SetWin(_allPrizes[_currentPrizes[_prizeIndex]]);
                _offScreenItems.RemoveAt(0);
                _onScreenItems.Add(_last);
            }
        }

        public override void SetWins(IReadOnlyList<int> wins)
        {
            // Wins go just before the last sequence copy. With a sequence length of 10 and
            // multiplier 4, three wins give index 30 - 3 = 27. Queue slots 27 to 29 are replaced
            // by the wins in reverse order.
            _winStartIndex = _prizesSequenceLength * (_queueMultiplier - 1) - wins.Count;
            _currentPrizes.RemoveRange(_winStartIndex, wins.Count);
            _currentPrizes.InsertRange(_winStartIndex, wins.Reverse());
        }
        
        protected override void PutOffScreen(int index)
        {
            _onScreenItems[index].PositionY = _offScreenPosition;
            _offScreenItems.Add(_onScreenItems[index]);
            _onScreenItems.RemoveAt(index);
        }


        protected override void Update()
        {
            if (_state == TrainState.Steady)
            {
                return;
            }

            var speed = UpdateSpeed();

            _train.PositionY += speed;

            _onScreenItems.ForEach(c => c.PositionY += speed);
            
            // A new item is added only once the newest one has moved a full spacing past the
            // initial position, and only while the pool has items, so gaps stay even. The item
            // that reaches _winStartIndex is the one braking targets.
            if (_last.PositionY - _spaceBeetweenItems >= _initialPosition && _offScreenItems.Any())
            {
                _prizeIndex++;
                var positionY = _last.PositionY - _spaceBeetweenItems;
                _last = _offScreenItems[0];
                _last.PositionY = positionY;
                _last.SetWin(_allPrizes[_currentPrizes[_prizeIndex]]);
                _offScreenItems.RemoveAt(0);
                _onScreenItems.Add(_last);
                if (_prizeIndex == _winStartIndex)
                {
                    StartBraking(_last);
                }
            }

            // ToList takes a snapshot because the loop removes items from _onScreenItems, and
            // changing a list while enumerating it throws.
            foreach (var carriage in _onScreenItems.Where(x => x.PositionY > _offScreenPosition).ToList())
            {
                _onScreenItems.Remove(carriage);
                _offScreenItems.Add(carriage);
            }
        }
        
        /// <summary>
        /// Once the prize index reaches 75% of the win index, speed drops by 0.10 per call while it
        /// is above 3. Otherwise it rises by 0.20 up to 15. With a win index of 27 the drop starts
        /// at index 21. At 3 or below the else branch adds speed back, so speed hovers near 3.
        /// </summary>
        protected override void Accelerate()
        {
            if (_prizeIndex >= PartIndexBeforeWin * _winStartIndex && _currentSpeed > LowSpeed)
            {
                _currentSpeed -= SpeedUpOfWheel;
            }
            else if (_currentSpeed < 15.0f)
            {
                _currentSpeed += SlowDownOfWheel;
            }
        }

        protected override async void Brake()
        {
            if (_state == TrainState.Steady)
            {
                return;
            }

            // Speed is log base 3 of the remaining distance, clamped to 0 to 3. Distance 27 gives
            // 3, 9 gives 2, and 3 gives 1. Below about 1.12 the speed falls under 0.10 and the
            // wheel settles.
            var distance = _stopPosition - _stopCursor.PositionY;
            _currentSpeed = (float) Math.Max(0.0, Math.Min(LowSpeed, Math.Log(distance, LowSpeed)));
            if (_currentSpeed < SpeedUpOfWheel)
            {
                _state = TrainState.Steady;
                // The sound stop is started but not awaited before the roll's task is completed
                // with true.
                _trainSound.StopAsync();
                await Task.FromResult(0);
                _tcs.SetResult(true);
            }
        }
    }
}
