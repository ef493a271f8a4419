using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable {
    /// <summary>
    /// Connects first and last buttons to jumps to either end of the pages. Clicks raise
    /// DecreaseClicked or IncreaseClicked tagged RewindAll, and Update enables each button only
    /// when a move in its direction is possible. Disposing unsubscribes both handlers.
    /// </summary>
    public class RewindAllNavigationBehavior : IScrollControlsBehavior {
        private readonly IRewindAllNavigationControl _navigationControl;
        private readonly int _pagesCount;

        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;

        public bool IsPaused { get; set; }

        public RewindAllNavigationBehavior(IRewindAllNavigationControl navigationControl, int pagesCount) {
            _navigationControl = navigationControl;
            _pagesCount = pagesCount;

            _navigationControl.LastClicked += OnLastClicked;
            _navigationControl.FirstClicked += OnFirstClicked;
        }

        private void OnLastClicked() {
            if (!IsPaused) {
                IncreaseClicked?.Invoke(NavigationWayType.RewindAll);
            }
        }

        private void OnFirstClicked() {
            if (!IsPaused) {
                DecreaseClicked?.Invoke(NavigationWayType.RewindAll);
            }
        }

        /// <summary>
        /// While paused, Update skips everything, so the button states and the index report stay at
        /// the last unpaused values.
        /// </summary>
        public void Update(int index) {
            if (!IsPaused) {
                // With 5 pages, index 0 enables Last (0 < 4) and disables First. Index 4 disables
                // Last and enables First. With one page, both are disabled.
                _navigationControl.SetLastState(index < _pagesCount - 1);
                _navigationControl.SetFirstState(index > 0);

                CurrentPageIndexChanged?.Invoke(index);
            }
        }

        public void Dispose() {
            _navigationControl.LastClicked -= OnLastClicked;
            _navigationControl.FirstClicked -= OnFirstClicked;
        }
    }
}
