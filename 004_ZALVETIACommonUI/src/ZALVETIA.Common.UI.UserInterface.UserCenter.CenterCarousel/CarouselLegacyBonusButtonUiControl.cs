/*
 * Drives the legacy bonus center button. InitializeComponents finds the CenterBtn control and its
 * nested button, labels and progress bar. ChangeState maps a CarouselButtonState to a
 * center-control event, and UpdateMainButtonText sets the main label from a
 * CarouselLegacyReadyButtonType. UpdateTimer writes the countdown and fills the bar. State and
 * label are set by separate calls, so switching to Ready does not by itself change the label text.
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
    [SceneResource("BottomPanelCarousel/LegacyBonus/LegacyBonusCenterBtn.object")]
    public class CarouselLegacyBonusButtonUiControl : UiControl, IUserCenterCarouselButton
    {
        protected ControlNode _centerBtn;
        protected ButtonNode _mainBtnCarousel;
        protected ProgressBarNode _progressBar;
        protected MultilineBitmapTextNode _progressBarText;
        protected MultilineBitmapTextNode _timerTxt;
        protected MultilineBitmapTextNode _caruselMainBtnText;
        protected SpriteNode _progresLine;

        public ButtonNode Button => _mainBtnCarousel;

        public CarouselLegacyBonusButtonUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Three cases map to three events; ExtraState or any other value throws
        /// ArgumentOutOfRangeException.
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
                case CarouselButtonState.Timer:
                    CenterBtn_TimerWithProgressBarState();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// The label shows whatever the String() extension returns for the given enum value.
        /// </summary>
        public void UpdateMainButtonText(CarouselLegacyReadyButtonType readyButtonType)
        {
            _caruselMainBtnText.TextRenderer.Text = readyButtonType.String();
        }

        public void UpdateTimer(TimeSpan timeLeft)
        {
            // The bar fill is one minus the fraction of a day left. With 18 hours left, the
            // fraction is 64,800,000 / 86,400,000 = 0.75, giving 0.25. With nothing left, the fill
            // is 1.
            _timerTxt.TextRenderer.Text = timeLeft.ToTimeString();
            //ProgressBar should go from 0 to 1, but TimeLeft goes from 1 to 0, we need to substract it from 1
            _progressBar.Numeric.Value = 1 - (float) (timeLeft.TotalMilliseconds /
                                                      TimeSpan.FromDays(1).TotalMilliseconds);
        }

        public void CenterBtn_ButtonState()
        {
            _centerBtn.StateMachine.SendEvent(States.ButtonState);
        }

        public void CenterBtn_TimerWithProgressBarState()
        {
            _centerBtn.StateMachine.SendEvent(States.TimerWithProgressBarState);
        }

        public void CenterBtn_Loading()
        {
            _centerBtn.StateMachine.SendEvent(States.Loading);
        }

        public void MainBtnCarousel_Up()
        {
            _mainBtnCarousel.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // CenterBtn comes first because the other nodes are searched beneath it. The label is
            // searched under MainBtnCarousel and ProgresLine under progressBar, so each parent is
            // found before its child.
            _centerBtn = _sceneObject.FindById<ControlNode>("CenterBtn");
            _mainBtnCarousel = _centerBtn.FindById<ButtonNode>("MainBtnCarousel");
            _progressBar = _centerBtn.FindById<ProgressBarNode>("progressBar");
            _progressBarText = _centerBtn.FindById<MultilineBitmapTextNode>("ProgressBarText");
            _timerTxt = _centerBtn.FindById<MultilineBitmapTextNode>("timerTxt");
            _caruselMainBtnText = _mainBtnCarousel.FindById<MultilineBitmapTextNode>("CaruselMainBtnText");
            _progresLine = _progressBar.FindById<SpriteNode>("ProgresLine");
            base.InitializeComponents();
        }

        /// <summary>
        /// These are event names: the first three are sent to CenterBtn, and Up is sent to
        /// MainBtnCarousel.
        /// </summary>
        public static class States
        {
            public const string ButtonState = "buttonState";
            public const string TimerWithProgressBarState = "timerWithProgressBarState";
            public const string Loading = "loading";
            public const string Up = "up";
        }
    }
}
