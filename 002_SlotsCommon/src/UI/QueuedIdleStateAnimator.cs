/*
 * Plays idle animations one item at a time, switching to a randomly chosen registered item after a
 * random delay. StartAnimationQueue creates a one-shot GameTimer whose Elapsed calls OnTime;
 * OnTime stops the previous item, starts the new one and resets the timer with a fresh delay. When
 * the list is empty the timer is discarded, so a later StartAnimationQueue call builds a new one.
 * Clear and Dispose stop the timer and the current item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Monosyne;

namespace Slots.Common.UI
{
    public class QueuedIdleStateAnimator : IDisposable
    {
        private readonly List<IIdleStatedItem> _items;
        private readonly int _minDelayTimeMs;
        private readonly int _maxDelayTimeMs;
        private readonly IFramePulse _framePulse;
        private readonly CancellationToken _cancelationToken;
        private readonly Random _rnd;

        private GameTimer _timer;
        private IIdleStatedItem _currentItem;

        public QueuedIdleStateAnimator(IFramePulse framePulse, CancellationToken cancelationToken, int minDelayTimeMs = 3000, int maxDelayTimeMs = 4000)
        {
            _items = new List<IIdleStatedItem>();
            _minDelayTimeMs = minDelayTimeMs;
            _maxDelayTimeMs = maxDelayTimeMs;
            _framePulse = framePulse;
            _cancelationToken = cancelationToken;
            _rnd = new Random();
        }

        public void AddItem(IIdleStatedItem item)
        {
            if (_items.Contains(item))
                return;
            
            _items.Add(item);
        }

        public void RemoveItem(IIdleStatedItem item)
        {
            _items.Remove(item);
        }

        public void StartAnimationQueue()
        {
            StartAnimationQueue(0);
        }
        public void StartAnimationQueue(int withDelay)
        {
            if (_timer == null)
            {
                // Random.Next excludes the upper bound, so the defaults give 3000 to 3999 ms, and
                // withDelay 500 makes the first wait 3500 to 4499 ms. An existing timer is kept,
                // so repeated calls do not stack.
                _timer = new GameTimer(GetRandomValueFromInterval(_minDelayTimeMs, _maxDelayTimeMs) + withDelay,
                        _framePulse,
                        GameTimer.TimerMode.Once
                    );

                _timer.Elapsed += OnTime;
            }
        }

        public void Clear()
        {
            _items.Clear();

            if (_timer != null)
            {
                _timer.Stop();
                _timer.Elapsed -= OnTime;
                _timer = null;
            }
            _currentItem?.StopIdleState();
            _currentItem = null;
        }

        public void Dispose()
        {
            Clear();
        }

        private void OnTime()
        {
            if (_items.Count > 0)
            {
                // After cancellation the current item and the timer are left untouched.
                if (!_cancelationToken.IsCancellationRequested)
                {
                    _currentItem?.StopIdleState();
                    // The index runs from 0 to Count-1 and may pick the item just stopped.
                    _currentItem = _items[GetRandomValueFromInterval(0, _items.Count)];
                    _currentItem.StartIdleState();
                    _timer.ResetTo(GetRandomValueFromInterval(_minDelayTimeMs, _maxDelayTimeMs));
                }
            }
            else
            {
                _timer.Stop();
                _timer.Elapsed -= OnTime;
                _timer = null;
            }
        }

        /// <summary>
        /// min must not exceed max or Random.Next throws; equal bounds return min.
        /// </summary>
        private int GetRandomValueFromInterval(int min, int max)
        {
            return _rnd.Next(min, max);
        }

        
    }
}
