/*
 * Binds the snaps tutorial popup scene to code: it finds its pages, swipe area, arrows, close and
 * play buttons, and exposes their clicks and touches as events. Reward holders are found per page
 * by id on each call, so the caller can fill, show, hide or clear a page's rewards by its number.
 * Arrow and play button visibility is driven by sending "up", "dismis", "show" and "hide" events
 * to their state machines. Close handlers also receive back navigation through a private event, so
 * the back action and the close button behave the same way.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Snaps.Models;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Fsm;
using Monosyne.Components;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Snaps.SnapsTutorial
{
    [SceneResource(SceneObjectPath)]
    public class SnapsTutorialUiControl : PopupV3Layout<SnapsPopUpScreenResult>
    {
        public static class States
        {
            public const string Up = "up";
            public const string Dismis = "dismis";
            public const string Hide = "hide";
            public const string Show = "show";
        }

        const string SceneObjectPath = "Snaps/Tutorial/scene.object";

        protected ControlNode _backgroundHolder;
        protected ControlNode _pageHolder;
        protected WidgetNode _swipeArea;
        protected LinearLayoutGroupNode _page7Reward;
        protected LinearLayoutGroupNode _page1Reward;
        protected ButtonNode _arrowRight;
        protected ButtonNode _arrowLeft;
        protected ButtonNode _closeBtn;
        protected ControlNode _playBtnStates;
        protected ButtonNode _playBtn;

        public ControlNode BackgroundHolder => _backgroundHolder;
        public ControlNode PageHolder => _pageHolder;
        public WidgetNode SwipeArea => _swipeArea;

        /// <summary>
        /// Touches are forwarded straight from the swipe area node, with the node and the touch
        /// event as arguments.
        /// </summary>
        public event Action<WidgetNode, AbstractTouchEvent> TouchEvent
        {
            add { _swipeArea.TouchEvent += value; }
            remove { _swipeArea.TouchEvent -= value; }
        }

        private event Action NavigatedBack;

        public event Action ArrowRightClicked
        {
            add { _arrowRight.Clicked += value; }
            remove { _arrowRight.Clicked -= value; }
        }
        public event Action ArrowLeftClicked
        {
            add { _arrowLeft.Clicked += value; }
            remove { _arrowLeft.Clicked -= value; }
        }
        /// <summary>
        /// Each handler is attached to both the close button and NavigatedBack, and removal
        /// detaches both.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add { _closeBtn.Clicked += value; NavigatedBack += value; }
            remove { _closeBtn.Clicked -= value; NavigatedBack -= value; }
        }
        public event Action PlayButtonClicked
        {
            add { _playBtn.Clicked += value; }
            remove { _playBtn.Clicked -= value; }
        }

        public SnapsTutorialUiControl(ContainerNode node)
            : base(node) { }

        /// <summary>
        /// Builds the id from the page number, so page 3 looks up "page3Reward"; the lookup is
        /// repeated on every call rather than cached.
        /// </summary>
        public LinearLayoutGroupNode GetRewardHolder(int pageNumber)
        {
            return _sceneObject.FindById<LinearLayoutGroupNode>(string.Format("page{0}Reward", pageNumber));
        }

        /// <summary>
        /// Hides the holder before disposing its children, so the page shows nothing while the
        /// rewards are being removed.
        /// </summary>
        public void ClearRewards(int pageNumber)
        {
            HideRewardHolder(pageNumber);
            GetRewardHolder(pageNumber).RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        /// <summary>
        /// Both Visible and Hidden are set, in opposite ways, so the holder ends up shown whatever
        /// either flag was before; HideRewardHolder sets them the other way round.
        /// </summary>
        public void ShowRewardHolder(int pageNumber)
        {
            var holder = GetRewardHolder(pageNumber);
            holder.Visible = true;
            holder.Hidden = false;
        }

        public void HideRewardHolder(int pageNumber)
        {
            var holder = GetRewardHolder(pageNumber);
            holder.Hidden = true;
            holder.Visible = false;
        }

        /// <summary>
        /// The Enable, Disable, Show and Hide wrappers map onto the state events below: enabling an
        /// arrow sends "up", disabling sends "dismis".
        /// </summary>
        public void ShowPlayVideoButton()
        {
            PlayBtnStates_Show();
        }
        
        public void HidePlayVideoButton()
        {
            PlayBtnStates_Hide();
        }

        public void EnableArrowLeft()
        {
            ArrowLeft_Up();
        }

        public void DisableArrowLeft()
        {
            ArrowLeft_Dismis();
        }

        public void EnableArrowRight()
        {
            ArrowRight_Up();
        }

        public void DisableArrowRight()
        {
            ArrowRight_Dismis();
        }

        /// <summary>
        /// Raises the close handlers and returns true whether or not any handler is attached.
        /// </summary>
        public override bool OnNavigateBack()
        {
            NavigatedBack?.Invoke();
            return true;
        }

        public void ArrowRight_Up()
        {
            _arrowRight.StateMachine.SendEvent(States.Up);
        }

        public void ArrowRight_Dismis()
        {
            _arrowRight.StateMachine.SendEvent(States.Dismis);
        }

        public void ArrowLeft_Up()
        {
            _arrowLeft.StateMachine.SendEvent(States.Up);
        }

        public void ArrowLeft_Dismis()
        {
            _arrowLeft.StateMachine.SendEvent(States.Dismis);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        public void PlayBtnStates_Hide()
        {
            _playBtnStates.StateMachine.SendEvent(States.Hide);
        }

        public void PlayBtnStates_Show()
        {
            _playBtnStates.StateMachine.SendEvent(States.Show);
        }

        public void PlayBtn_Up()
        {
            _playBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// All nodes are found from the scene root except playBtn, which is looked up inside
        /// playBtnStates; event accessors dereference these fields, so they work only after this
        /// has run.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _pageHolder = _sceneObject.FindById<ControlNode>("pageHolder");
            _swipeArea = _sceneObject.FindById<WidgetNode>("swipeArea");
            _page7Reward = _sceneObject.FindById<LinearLayoutGroupNode>("page7Reward");
            _page1Reward = _sceneObject.FindById<LinearLayoutGroupNode>("page1Reward");
            _arrowRight = _sceneObject.FindById<ButtonNode>("arrowRight");
            _arrowLeft = _sceneObject.FindById<ButtonNode>("arrowLeft");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _playBtnStates = _sceneObject.FindById<ControlNode>("playBtnStates");
            _playBtn = _playBtnStates.FindById<ButtonNode>("playBtn");

            base.InitializeComponents();
        }
    }
}
