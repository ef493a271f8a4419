/*
 * Drives the Boost Wheel center button, which holds a main button, a boost button, an info button
 * and a tooltip holder. InitializeComponents finds each of these under the CenterBtn control. The
 * Button, BoostButton, InfoBoostButton and TooltipHolder properties hand those nodes to callers.
 * ChangeState maps a CarouselButtonState to one of four center-control events, and UpdateTimer
 * only rewrites the countdown text. Every method reads fields that InitializeComponents sets, so
 * it must run first.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.CenterCarousel
{
    [SceneResource("BottomPanelCarousel/BoostWheel/BoostWheelCenterBtn.object")]
    public class CarouselBoostWheelButtonUiControl : UiControl, IUserCenterCarouselButton
    {
        protected ControlNode _centerBtn;
        protected ButtonNode _mainBtnCarousel;
        protected ButtonNode _boostBtnCarousel;
        protected ButtonNode _iBoostBtn;
        protected ContainerNode _boostWheelTooltipHolder;
        protected MultilineBitmapTextNode _progressBarText;
        protected MultilineBitmapTextNode _timerTxt;
        protected MultilineBitmapTextNode _caruselMainBtnText;
        protected MultilineBitmapTextNode _caruselBoostBtnText;

        public ButtonNode Button => _mainBtnCarousel;
        public ButtonNode BoostButton => _boostBtnCarousel;
        public ButtonNode InfoBoostButton => _iBoostBtn;
        public ContainerNode TooltipHolder => _boostWheelTooltipHolder;

        public CarouselBoostWheelButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// This button has four cases. ExtraState switches to the boost layout with the
        /// buttonBoostState event, and Timer uses the progress-pieces layout. Any value outside the
        /// four cases throws ArgumentOutOfRangeException.
        /// </summary>
        public void ChangeState(CarouselButtonState state)
        {
            switch (state)
            {
                case CarouselButtonState.Loading:
                    CenterBtn_Loading();
                    break;
                case CarouselButtonState.Ready:
                    CenterBtn_ButtonState();
                    break;
                case CarouselButtonState.ExtraState:
                    CenterBtn_ButtonBoostState();
                    break;
                case CarouselButtonState.Timer:
                    CenterBtn_TimerWithProgressPiecesState();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// Only the countdown text changes here. This method gives no value to the progress display
        /// of the timer state.
        /// </summary>
        public void UpdateTimer(TimeSpan timeLeft)
        {
            _timerTxt.TextRenderer.Text = timeLeft.ToTimeString();
        }

        public void CenterBtn_ButtonState()
        {
            _centerBtn.StateMachine.SendEvent(States.ButtonState);
        }

        public void CenterBtn_ButtonBoostState()
        {
            _centerBtn.StateMachine.SendEvent(States.ButtonBoostState);
        }

        public void CenterBtn_TimerWithProgressPiecesState()
        {
            _centerBtn.StateMachine.SendEvent(States.TimerWithProgressPiecesState);
        }

        public void CenterBtn_Loading()
        {
            _centerBtn.StateMachine.SendEvent(States.Loading);
        }

        /// <summary>
        /// Each *_Up method sends "up" to one button's own state machine, not to the center
        /// control.
        /// </summary>
        public void MainBtnCarousel_Up()
        {
            _mainBtnCarousel.StateMachine.SendEvent(States.Up);
        }

        public void BoostBtnCarousel_Up()
        {
            _boostBtnCarousel.StateMachine.SendEvent(States.Up);
        }

        public void IBoostBtn_Up()
        {
            _iBoostBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // CenterBtn must be found first, since every other node is searched under it. The two
            // labels are searched under their own buttons, which are found just before them.
            _centerBtn = _sceneObject.FindById<ControlNode>("CenterBtn");
            _mainBtnCarousel = _centerBtn.FindById<ButtonNode>("MainBtnCarousel");
            _boostBtnCarousel = _centerBtn.FindById<ButtonNode>("BoostBtnCarousel");
            _iBoostBtn = _centerBtn.FindById<ButtonNode>("iBoostBtn");
            _boostWheelTooltipHolder = _centerBtn.FindById<ContainerNode>("boostWheelTooltipHolder");
            _progressBarText = _centerBtn.FindById<MultilineBitmapTextNode>("ProgressBarText");
            _timerTxt = _centerBtn.FindById<MultilineBitmapTextNode>("timerTxt");
            _caruselMainBtnText = _mainBtnCarousel.FindById<MultilineBitmapTextNode>("CaruselMainBtnText");
            _caruselBoostBtnText = _boostBtnCarousel.FindById<MultilineBitmapTextNode>("CaruselBoostBtnText");
            base.InitializeComponents();
        }

        /// <summary>
        /// These are event names sent to state machines: the first four go to CenterBtn, and Up
        /// goes to the single buttons.
        /// </summary>
        public static class States
        {
            public const string ButtonState = "buttonState";
            public const string ButtonBoostState = "buttonBoostState";
            public const string TimerWithProgressPiecesState = "timerWithProgressPiecesState";
            public const string Loading = "loading";
            public const string Up = "up";
        }
    }
}
