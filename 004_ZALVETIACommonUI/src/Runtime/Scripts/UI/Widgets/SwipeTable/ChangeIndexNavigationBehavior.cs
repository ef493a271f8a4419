/*
 * Turns clicks on a page-index control into ChangeIndexClicked events and reports the current page
 * through CurrentPageIndexChanged. It never raises the increase or decrease events.
 */
using System;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable {
    public class ChangeIndexNavigationBehavior : IScrollControlsBehavior {
        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;

        public bool IsPaused { get; set; }

        private IChangeIndexNavigationControl _navigationControl;

        public ChangeIndexNavigationBehavior(IChangeIndexNavigationControl navigationControl) {
            _navigationControl = navigationControl;
            navigationControl.PageIndexClicked += OnPageIndexClicked;
        }

        private void OnPageIndexClicked(int index) {
            // IsPaused only suppresses click forwarding. Update below still reports the index
            // while paused, which the rewind behaviors do not do.
            if (!IsPaused) {
                ChangeIndexClicked?.Invoke(index);
            }
        }

        public void Update(int index) {
            CurrentPageIndexChanged?.Invoke(index);
        }

        /// <summary>
        /// Nulling the field after unsubscribing means a second Dispose call does nothing.
        /// </summary>
        public void Dispose() {
            if (_navigationControl != null) {
                _navigationControl.PageIndexClicked -= OnPageIndexClicked;
                _navigationControl = null;
            }
        }
    }
}
