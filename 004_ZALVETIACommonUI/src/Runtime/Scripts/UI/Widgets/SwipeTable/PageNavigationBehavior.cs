/*
 * Drives a state machine from the current page index instead of from buttons. Update formats the
 * index into the page state pattern and sends the result as a string event. While paused, Update
 * does nothing at all.
 */
using System;
using Monosyne.Events;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UserInterface.Widgets.SwipeTable {
    public class PageNavigationBehavior : IScrollControlsBehavior {
        private readonly BaseState _stateMachine;
        private readonly string _pageStatePattern;

        public event Action<NavigationWayType> IncreaseClicked;
        public event Action<NavigationWayType> DecreaseClicked;
        public event Action<int> ChangeIndexClicked;
        public event Action<int> CurrentPageIndexChanged;

        public bool IsPaused { get; set; }

        public PageNavigationBehavior(BaseState stateMachine, string pageStatePattern) {
            _stateMachine = stateMachine;
            _pageStatePattern = pageStatePattern;
        }

        public void Update(int index) {
            if (!IsPaused) {
                // The pattern is filled through string.Format with the index as argument {0}. For
                // example, "Page{0}" with index 2 sends "Page2". A pattern with other placeholders
                // would make Format throw.
                _stateMachine.SendEvent(new ParamEvent<string>(string.Format(_pageStatePattern, index)));

                CurrentPageIndexChanged?.Invoke(index);
            }
        }

        public void Dispose() {
        }
    }
}
