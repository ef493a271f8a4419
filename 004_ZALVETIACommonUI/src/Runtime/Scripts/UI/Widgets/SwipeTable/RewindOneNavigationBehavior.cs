using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable {
    /// <summary>
    /// Connects next and previous buttons to single-page steps. Clicks raise IncreaseClicked or
    /// DecreaseClicked tagged RewindOne unless paused. Update enables each button from the index
    /// and the page count fixed at construction, then reports the index. Dispose removes both
    /// subscriptions, so it should be called once the control outlives this behavior.
    /// </summary>
    public class RewindOneNavigationBehavior : IScrollControlsBehavior {
        private readonly IRewindOneNavigationControl _navigationControl;
        private readonly int _pagesCount;

        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;

        public bool IsPaused { get; set; }

        public RewindOneNavigationBehavior(IRewindOneNavigationControl navigationControl, int pagesCount) {
            _navigationControl = navigationControl;
            _pagesCount = pagesCount;

            _navigationControl.NextClicked += OnNextClicked;
            _navigationControl.PreviousClicked += OnPreviousClicked;
        }

        /// <summary>
        /// This behavior does not move the page itself. Listeners receive the direction and must
        /// change the index, then call Update.
        /// </summary>
        private void OnNextClicked() {
            if (!IsPaused) {
                IncreaseClicked?.Invoke(NavigationWayType.RewindOne);
            }
        }

        private void OnPreviousClicked() {
            if (!IsPaused) {
                DecreaseClicked?.Invoke(NavigationWayType.RewindOne);
            }
        }

        public void Update(int index) {
            if (!IsPaused) {
                // Next stays enabled up to the second-to-last page. For example, with 3 pages,
                // index 1 enables both buttons and index 2 enables only Previous.
                _navigationControl.SetNextState(index < _pagesCount - 1);
                _navigationControl.SetPreviousState(index > 0);

                CurrentPageIndexChanged?.Invoke(index);
            }
        }

        public void Dispose() {
            _navigationControl.NextClicked -= OnNextClicked;
            _navigationControl.PreviousClicked -= OnPreviousClicked;
        }
    }
}
