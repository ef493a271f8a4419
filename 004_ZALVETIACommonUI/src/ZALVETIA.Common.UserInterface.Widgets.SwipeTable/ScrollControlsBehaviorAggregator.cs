/*
 * Merges several navigation behaviors into one. The constructor subscribes to the three click
 * events of each behavior and raises them again as its own, so a swipe table listens to one
 * object. IsPaused, Update and Dispose go to every behavior in array order. The aggregator raises
 * CurrentPageIndexChanged itself from Update and does not listen to that event on the behaviors.
 */
using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable
{
    /// <summary>
    /// Joins several navigation behaviors into one: their clicks come out of it, updates and pauses go to all of them.
    /// </summary>
    public class ScrollControlsBehaviorAggregator : IScrollControlsBehavior
    {
        private readonly IScrollControlsBehavior[] _behaviors;
        private bool _isPaused;

        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;

        /// <summary>
        /// A null array becomes an empty one, so every loop in this class runs zero times. The
        /// aggregator then only raises CurrentPageIndexChanged from Update.
        /// </summary>
        public ScrollControlsBehaviorAggregator(params IScrollControlsBehavior[] behaviors)
        {
            _behaviors = behaviors ?? new IScrollControlsBehavior[0];
            foreach (IScrollControlsBehavior behavior in _behaviors)
            {
                behavior.IncreaseClicked += OnIncreaseClicked;
                behavior.DecreaseClicked += OnDecreaseClicked;
                behavior.ChangeIndexClicked += OnChangeIndexClicked;
            }
        }

        public bool IsPaused
        {
            get => _isPaused;
            set
            {
                _isPaused = value;
                foreach (IScrollControlsBehavior behavior in _behaviors)
                {
                    behavior.IsPaused = value;
                }
            }
        }

        /// <summary>
        /// Every behavior is updated even while paused, and only the aggregator's own event is held
        /// back. For example, with IsPaused true, Update(2) moves all behaviors to index 2 but
        /// raises no CurrentPageIndexChanged.
        /// </summary>
        public void Update(int index)
        {
            foreach (IScrollControlsBehavior behavior in _behaviors)
            {
                behavior.Update(index);
            }

            if (!_isPaused)
            {
                CurrentPageIndexChanged?.Invoke(index);
            }
        }

        /// <summary>
        /// Each behavior is detached before it is disposed, so its later clicks are no longer
        /// raised again through this aggregator.
        /// </summary>
        public void Dispose()
        {
            foreach (IScrollControlsBehavior behavior in _behaviors)
            {
                behavior.IncreaseClicked -= OnIncreaseClicked;
                behavior.DecreaseClicked -= OnDecreaseClicked;
                behavior.ChangeIndexClicked -= OnChangeIndexClicked;
                behavior.Dispose();
            }
        }

        private void OnIncreaseClicked(NavigationWayType way) => IncreaseClicked?.Invoke(way);

        private void OnDecreaseClicked(NavigationWayType way) => DecreaseClicked?.Invoke(way);

        private void OnChangeIndexClicked(int index) => ChangeIndexClicked?.Invoke(index);
    }
}
