/*
 * Tutorial popup with pages, built on PopupV3Layout<Unit>. Button clicks and raw touches on the
 * swipe area are forwarded as events, so a caller handles paging and calls the Change*Page
 * methods. These methods set the left, right and buy button states. Intro is sent without waiting,
 * while CloseAsync posts outro and returns a task to await. All nodes are found under popupStates,
 * except buyBtn, which sits under buyButtonStates.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    [SceneResource("SpotTheDiff/Tutorial/scene.object")]
    public class SpotTheDiffTutorialPopup : PopupV3Layout<Unit>
    {
        #region Public properties

        /// <summary>
        /// Background render node inside popupStates, exposed so outside code can place background
        /// content.
        /// </summary>
        public RenderStatesNode BackgroundHolder => _bgHolder;

        #endregion Public properties

        #region UI nodes

        protected ControlNode _popupStates;
        protected RenderStatesNode _bgHolder;
        protected WidgetNode _swipeArea;
        protected ButtonNode _rightBtn;
        protected ButtonNode _leftBtn;
        protected ControlNode _buyButtonStates;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;

        #endregion UI nodes

        public SpotTheDiffTutorialPopup(ContainerNode node) : base(node)
        {
        }

        #region Public methods

        public void ShowTutorialPopup()
        {
            PopupStates_Intro();
        }

        /// <summary>
        /// First page: left is disabled ("dis"), right is enabled ("up") and the buy button is
        /// hidden.
        /// </summary>
        public void ChangeFirstPage()
        {
            LeftBtn_Dis();
            RightBtn_Up();
            BuyButtonStates_Hide();
        }

        /// <summary>
        /// With isLastPage true, right is also disabled. For a two-page tutorial, the second page
        /// then has no forward button and still no buy button. Only ChangeThirdPage shows buy.
        /// </summary>
        public void ChangeSecondPage(bool isLastPage)
        {
            LeftBtn_Up();
            if (isLastPage)
            {
                RightBtn_Dis();
            }
            else
            {
                RightBtn_Up();
            }
            BuyButtonStates_Hide();
        }

        /// <summary>
        /// Last page: back stays enabled, forward is disabled and the buy button group is shown.
        /// </summary>
        public void ChangeThirdPage()
        {
            LeftBtn_Up();
            RightBtn_Dis();
            BuyButtonStates_Show();
        }

        /// <summary>
        /// Returns the task from PostStateMachineEventAsync so the caller can await the outro with
        /// cancellation. PopupStates_Outro sends the same event without returning anything.
        /// </summary>
        public Task CloseAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync(States.Outro, token);
        }

        #endregion Public methods

        #region Public events

        /// <summary>
        /// Raw touch events from swipeArea, with the widget and the touch event. Any swipe
        /// detection is done by the subscriber. Like the click events below, subscriptions go
        /// directly to the node and throw if InitializeComponents has not run.
        /// </summary>
        public event Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> TouchEvent
        {
            add { _swipeArea.TouchEvent += value; }
            remove { _swipeArea.TouchEvent -= value; }
        }

        public event Action LeftButtonClicked
        {
            add { _leftBtn.Clicked += value; }
            remove { _leftBtn.Clicked -= value; }
        }

        public event Action RightButtonClicked
        {
            add { _rightBtn.Clicked += value; }
            remove { _rightBtn.Clicked -= value; }
        }

        public event Action CloseButtonClicked
        {
            add { _closeBtn.Clicked += value; }
            remove { _closeBtn.Clicked -= value; }
        }

        public event Action BuyButtonClicked
        {
            add { _buyBtn.Clicked += value; }
            remove { _buyBtn.Clicked -= value; }
        }


        #endregion Public events

        #region State Machine calls

        /// <summary>
        /// Each method sends one event name to one node's state machine. "up" and "dis" go to
        /// individual buttons, while "hide" and "show" go to the buy button's container.
        /// </summary>
        public void PopupStates_Default()
        {
            _popupStates.StateMachine.SendEvent(States.Default);
        }

        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent(States.Intro);
        }

        public void PopupStates_Static()
        {
            _popupStates.StateMachine.SendEvent(States.Static);
        }

        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent(States.Outro);
        }

        public void RightBtn_Up()
        {
            _rightBtn.StateMachine.SendEvent(States.Up);
        }

        public void RightBtn_Dis()
        {
            _rightBtn.StateMachine.SendEvent(States.Dis);
        }

        public void LeftBtn_Up()
        {
            _leftBtn.StateMachine.SendEvent(States.Up);
        }

        public void LeftBtn_Dis()
        {
            _leftBtn.StateMachine.SendEvent(States.Dis);
        }

        public void BuyButtonStates_Hide()
        {
            _buyButtonStates.StateMachine.SendEvent(States.Hide);
        }

        public void BuyButtonStates_Show()
        {
            _buyButtonStates.StateMachine.SendEvent(States.Show);
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent(States.Up);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        #endregion State Machine calls

        #region States

        /// <summary>
        /// Event names, matched against names in the tutorial scene. "up" is shared by all four
        /// buttons.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Hide = "hide";
            public const string Show = "show";
        }

        #endregion States

        /// <summary>
        /// The order matters: buyButtonStates is assigned before buyBtn is searched inside it, and
        /// every other node is searched under popupStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _bgHolder = _popupStates.FindById<RenderStatesNode>("bgHolder");
            _swipeArea = _popupStates.FindById<WidgetNode>("swipeArea");
            _rightBtn = _popupStates.FindById<ButtonNode>("rightBtn");
            _leftBtn = _popupStates.FindById<ButtonNode>("leftBtn");
            _buyButtonStates = _popupStates.FindById<ControlNode>("buyButtonStates");
            _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
            _buyBtn = _buyButtonStates.FindById<ButtonNode>("buyBtn");

            base.InitializeComponents();
        }
    }
}
