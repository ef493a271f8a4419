/*
 * Wraps the stamp card button scene object: it shows the reached and target stamp counts, forwards
 * button clicks to StampButtonClick, and offers one-line methods that send a named event to the
 * states node or to the button. InitializeComponents finds the nodes by id, and OnInitialize
 * relies on the button found there.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components {
    [SceneResource("NewStore/MainScene/stampButton.object")]
    public class NewStoreStampCardIndicatorUiControl : LayoutElementUiControl {
        /// <summary>
        /// Names the events accepted by the state machines; the methods below pass the same strings
        /// as literals, so both must change together.
        /// </summary>
        public static class States {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Fade = "fade";
            public const string Hide = "hide";
            public const string Up = "up";
        }

        public event Action StampButtonClick;

        protected ControlNode _stampStates;
        protected BitmapTextNode _rightText;
        protected BitmapTextNode _leftText;
        protected ButtonNode _stampBtn;
        protected SpriteNode _stampLogo;

        public NewStoreStampCardIndicatorUiControl(BoundsLayoutElementNode rootNode) 
            : base(rootNode) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // The event is read when the click happens, so later subscribers are called and a
            // click without any does nothing.
            _stampBtn.Clicked += () => StampButtonClick?.Invoke();
        }

        /// <summary>
        /// Returns the animation stored on the states node under the given name, such as
        /// States.Show.
        /// </summary>
        public Monosyne.Actions.Interval.AbstractIntervalAction GetIndicatorStateAnimation(string state)
        {
            return _stampStates.GetAnimation(state);
        }
        
        /// <summary>
        /// Example: 3 and 10 set the left text to "3" and the right text to "10"; the values are
        /// shown as given, with no check that reached is at most target.
        /// </summary>
        public void SetCounters(int cardReachedStampsCount, int cardTargetStampsCount) {
            _leftText.TextRenderer.Text = cardReachedStampsCount.ToString();
            _rightText.TextRenderer.Text = cardTargetStampsCount.ToString();
        }

        /// <summary>
        /// The StampStates methods drive the states node, which holds both texts and the button.
        /// </summary>
        public void  StampStates_Empty() {
            _stampStates.StateMachine.SendEvent("empty");
        }

        
        public void  StampStates_Show() {
            _stampStates.StateMachine.SendEvent("show");
        }

        
        public void  StampStates_Fade() {
            _stampStates.StateMachine.SendEvent("fade");
        }

        
        public void  StampStates_Hide() {
            _stampStates.StateMachine.SendEvent("hide");
        }

        
        /// <summary>
        /// Targets the button's own state machine, not the states node.
        /// </summary>
        public void  StampBtn_Up() {
            _stampBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Order matters: the texts and the button are searched inside the states node and the logo
        /// inside the button, so each parent is assigned first.
        /// </summary>
        protected override void InitializeComponents() {
            _stampStates = _sceneObject.FindById<ControlNode>("stampStates");
            _rightText = _stampStates.FindById<BitmapTextNode>("rightText");
            _leftText = _stampStates.FindById<BitmapTextNode>("leftText");
            _stampBtn = _stampStates.FindById<ButtonNode>("stampBtn");
            _stampLogo = _stampBtn.FindById<SpriteNode>("stampLogo");
            base.InitializeComponents();
        }
    }
}
