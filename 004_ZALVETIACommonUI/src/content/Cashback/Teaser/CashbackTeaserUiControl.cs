/*
 * Drives the cashback teaser: a clickable icon with a countdown timer and a progress bar nested
 * under the leprechaun part of the icon. Callers choose the icon and timer style by cashback type.
 * They push remaining time through UpdateTimer. They push balance against the cap through
 * UpdateCounters, which sets the bar at once, or UpdateProgress, which animates forward only. Both
 * paths turn values into a 0..1 fraction with GetProgressPercent. DisableTeaser either fills the
 * bar or sends the content to Disable. Button clicks come out as TeaserButtonClicked, and the
 * tooltip holder is exposed so callers can place a tooltip in it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Cashback;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading.Tasks;
using Slots.Common.Utils;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    [SceneResource("Cashback/Teaser/sceneTeaser.object")]
    public class CashbackTeaserUiControl: UiControl
    {
        #region States

        /// <summary>
        /// Event names sent to the teaser's node state machines. Several names, such as Disable,
        /// Activate and ActivateAnim, go to more than one node.
        /// </summary>
        public static class States
        {
            public const string Disable = "Disable";
            public const string Activate = "Activate";
            public const string ActivateAnim = "ActivateAnim";
            public const string PayBack = "pay_back";
            public const string MaxWin = "max_win";
            public const string XlWins = "xl_wins";
            public const string Leprechaun = "leprechaun";
            public const string Loading = "loading";
            public const string Completed = "completed";
            public const string Default = "default";
            public const string Chests = "chests";
            public const string Up = "up";
            public const string HideTimer = "HideTimer";
            public const string ShowTimer = "ShowTimer";
            public const string ShowTimerXL = "ShowTimerXL";
            public const string ShowTimerLep = "ShowTimerLep";
        }

        //animation durations
        private const int ProgressAnimationDuration = 1000;

        #endregion

        /// <summary>
        /// Exposes the container inside teaser content where a caller can attach a tooltip.
        /// </summary>
        public ContainerNode TooltipPlaceholder => _tooltipHolder;

        /// <summary>
        /// Each field is padded to at least two digits, and hours are not wrapped. For example, 1
        /// day 2 h 3 min 4 s renders as 26:03:04.
        /// </summary>
        private const string TimerExp = "{0:D2}:{1:D2}:{2:D2}";
        /// <summary>
        /// CoinsFormat and DigitsAmount are handed to ToShortenedString for the cap label only.
        /// </summary>
        private const string CoinsFormat = "#0.##";
        private const int DigitsAmount = 3;

        public event Action TeaserButtonClicked;

        public CashbackTeaserUiControl(AbstractNode rootNode) : base(rootNode)
        {
            // An empty handler is attached at construction, so the event always has at least one
            // subscriber.
            TeaserButtonClicked += () => { };
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Forwards button clicks to TeaserButtonClicked without arguments.
            _teaserBtn.Clicked += () => { TeaserButtonClicked?.Invoke(); };
        }

        public void UpdateTimer(TimeSpan timeSpan)
        {
            // TimeSpan's default value equals TimeSpan.Zero, so both checks match the same span
            // and print 00:00:00.
            if (timeSpan == default || timeSpan == TimeSpan.Zero)
            {
                _timerNumTxt.TextRenderer.Text = string.Format(TimerExp, 0, 0, 0);
                return;
            }

            // The int cast truncates TotalHours, while Minutes and Seconds are components of the
            // span. Days therefore fold into hours: 1.02:03:04 gives hours 26, minutes 3, seconds
            // 4.
            var hourDigit = (int)timeSpan.TotalHours;
            var minutesDigit = timeSpan.Minutes;
            var secondsDigit = timeSpan.Seconds;

            _timerNumTxt.TextRenderer.Text = string.Format(TimerExp, hourDigit, minutesDigit, secondsDigit);
        }

        /// <summary>
        /// Unknown, and any type not listed, sends nothing, so the icon keeps whatever state it
        /// already had.
        /// </summary>
        public void InitializeTeaserIcon(CashbackType cashbackType)
        {
            switch (cashbackType)
            {
                case CashbackType.Unknown:
                    break;
                case CashbackType.PayBack:
                    TeaserIcon_PayBack();
                    break;
                case CashbackType.MaxWin:
                    TeaserIcon_MaxWin();
                    break;
                case CashbackType.XLWins:
                    TeaserIcon_XlWins();
                    break;
                case CashbackType.Leprechaun:
                    TeaserIcon_Leprechaun();
                    break;
            }
        }

        /// <summary>
        /// Only XLWins and Leprechaun get their own timer styles. Every other type, Unknown
        /// included, gets ShowTimer.
        /// </summary>
        public void InitializeTimerContainer(CashbackType cashbackType)
        {
            switch (cashbackType)
            {
                case CashbackType.XLWins:
                    TimerContainer_ShowTimerXL();
                    break;
                case CashbackType.Leprechaun:
                    TimerContainer_ShowTimerLep();
                    break;
                default:
                    TimerContainer_ShowTimer();
                    break;
            }
        }

        /// <summary>
        /// The cap label is shortened with floor rounding. The bar then jumps straight to the new
        /// fraction through SetProgress, with no animation.
        /// </summary>
        public void UpdateCounters(long balance, long maxLimit)
        {
            _capValue.TextRenderer.Text = maxLimit.ToShortenedString(DigitsAmount, 1, CoinsFormat, TypeExtensions.RoundingMode.Floor);
            SetProgress(balance, maxLimit);
        }

        /// <summary>
        /// Clearing the holder first means repeated calls replace the icon instead of stacking
        /// icons.
        /// </summary>
        public void SetChestIcon(LayoutElementUiControlBase icon)
        {
            _chestHolder.RemoveAllChildren();
            _chestHolder.AddChild(icon);
        }

        public void SetChestIndicatorState()
        {
            TotalCapHolder_Chests();
        }

        public void SetCapHolderDefaultState()
        {
            TotalCapHolder_Default();
        }

        private void SetProgress(double progress, double totalValue)
        {
            // Resets the range to 0..1 to match the fraction GetProgressPercent returns. For
            // example, balance 250 with cap 1000 sets 0.25. A total of zero or less sets 0 and
            // also avoids dividing by zero.
            _progressbar.Numeric.SetValues(from: 0f, to: 0f, max: 1f);
            double percent = totalValue > 0 ? GetProgressPercent(progress, totalValue) : 0;
            _progressbar.Numeric.Value = (float) percent;
        }

        /// <summary>
        /// ActivateAnim is sent first, whatever the values. The bar animates only upward, over
        /// ProgressAnimationDuration. If the new fraction is equal or lower, or totalValue is 0 or
        /// less, the bar keeps its value and the task completes at once.
        /// </summary>
        public async Task UpdateProgress(double progress, double totalValue)
        {
            TeaserContent_ActivateAnim();

            if (totalValue > 0)
            {
                var progressPercent = GetProgressPercent(progress, totalValue);

                if (progressPercent - _progressbar.Numeric.Value > 0)
                {
                    var updateProgressAction = _progressbar.GetAnimateProgressBarValueAction(_progressbar.Numeric.Value, (float) progressPercent, ProgressAnimationDuration);
                    await _progressbar.StartActionAsync(updateProgressAction);
                }
            }
        }

        /// <summary>
        /// Only a leprechaun cashback whose balance has reached a positive cap ends with a full
        /// bar, at fraction 1, and no Disable event. A leprechaun below its cap, a zero cap, or any
        /// other type sends Disable.
        /// </summary>
        public void DisableTeaser(CashbackType type, long current, long maxLimit)
        {
            if (type == CashbackType.Leprechaun)
            {
                if (maxLimit > 0 && current >= maxLimit)
                    SetProgress(maxLimit, maxLimit);
                else
                    TeaserContent_Disable();
            }
            else
                TeaserContent_Disable();
        }

        /// <summary>
        /// The same button as _teaserBtn, exposed as the node that takes touches.
        /// </summary>
        public WidgetNode TouchableNode => _teaserBtn;

        #region Helpers

        /// <summary>
        /// Truncates to two decimals, then caps at 1. For example, 333 of 1000 gives 33.3, which
        /// becomes 33 and then 0.33. 1500 of 1000 gives 1.5, which is capped to 1. Callers must
        /// make sure totalValue is positive.
        /// </summary>
        private double GetProgressPercent(double progress, double totalValue)
        {
            var percent = Math.Truncate(progress / totalValue * 100) / 100;
            return percent < 1 ? percent : 1;
        }

        #endregion

        #region State changing methods

        public void TeaserContent_Disable() => _teaserContent.StateMachine.SendEvent(States.Disable);
        public void TeaserContent_Activate() => _teaserContent.StateMachine.SendEvent(States.Activate);
        public void TeaserContent_ActivateAnim() => _teaserContent.StateMachine.SendEvent(States.ActivateAnim);
        public void TeaserIcon_PayBack() => _teaserIcon.StateMachine.SendEvent(States.PayBack);
        public void TeaserIcon_MaxWin() => _teaserIcon.StateMachine.SendEvent(States.MaxWin);
        public void TeaserIcon_XlWins() => _teaserIcon.StateMachine.SendEvent(States.XlWins);
        public void TeaserIcon_Leprechaun() => _teaserIcon.StateMachine.SendEvent(States.Leprechaun);
        /// <summary>
        /// LeprechaunAll and ProgressControl events target nodes inside the teaser icon, not the
        /// teaser content node.
        /// </summary>
        public void LeprechaunAll_Disable() => _leprechaun_All.StateMachine.SendEvent(States.Disable);
        public void LeprechaunAll_Activate() => _leprechaun_All.StateMachine.SendEvent(States.Activate);

        public void LeprechaunAll_ActivateAnim() =>
            _leprechaun_All.StateMachine.SendEvent(States.ActivateAnim);

        public void ProgressControl_Loading() => _progressControl.StateMachine.SendEvent(States.Loading);

        public void ProgressControl_Completed() =>
            _progressControl.StateMachine.SendEvent(States.Completed);

        public void TotalCapHolder_Default() =>
            _totalCapHolder.StateMachine.SendEvent(States.Default);

        public void TotalCapHolder_Chests() => _totalCapHolder.StateMachine.SendEvent(States.Chests);
        public void TeaserBtn_Up() => _teaserBtn.StateMachine.SendEvent(States.Up);
        public void TimerContainer_HideTimer() => _timerContainer.StateMachine.SendEvent(States.HideTimer);
        public void TimerContainer_ShowTimer() => _timerContainer.StateMachine.SendEvent(States.ShowTimer);
        public void TimerContainer_ShowTimerXL() => _timerContainer.StateMachine.SendEvent(States.ShowTimerXL);
        public void TimerContainer_ShowTimerLep() => _timerContainer.StateMachine.SendEvent(States.ShowTimerLep);

        #endregion

        #region Variables

        protected ControlNode _teaser;
        protected ContainerNode _teaserAnimation;
        protected ControlNode _teaserContent;
        protected ControlNode _teaserIcon;
        protected ButtonNode _teaserBtn;
        protected ContainerNode _tooltipHolder;
        protected ControlNode _timerContainer;
        protected ControlNode _leprechaun_All;
        protected BitmapTextNode _timerNumTxt;
        protected ControlNode _progressControl;
        protected ProgressBarNode _progressbar;
        protected ContainerNode _paddy_char;
        protected ControlNode _totalCapHolder;
        protected ContainerNode _idle;
        protected ContainerNode _win;
        protected BitmapTextNode _capValue;
        protected ContainerNode _chestHolder;
        #endregion

        #region Initialize components

        /// <summary>
        /// Lookups cascade from the scene root. The progress bar, paddy_char and totalCapHolder all
        /// sit under ProgressControl inside Leprechaun_All, so the progress UI belongs to the icon
        /// branch. A missing parent id breaks every lookup below it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _teaser = _sceneObject.FindById<ControlNode>("teaser");
            _teaserAnimation = _teaser.FindById<ContainerNode>("teaserAnimation");
            _teaserContent = _teaserAnimation.FindById<ControlNode>("teaserContent");
            _teaserIcon = _teaserContent.FindById<ControlNode>("teaserIcon");

            _teaserBtn = _teaserContent.FindById<ButtonNode>("teaserBtn");
            _tooltipHolder = _teaserContent.FindById<ContainerNode>("tooltipHolder");
            _timerContainer = _teaserContent.FindById<ControlNode>("TimerContainer");

            _leprechaun_All = _teaserIcon.FindById<ControlNode>("Leprechaun_All");

            _timerNumTxt = _timerContainer.FindById<BitmapTextNode>("TimerNumTxt");

            _progressControl = _leprechaun_All.FindById<ControlNode>("ProgressControl");

            _progressbar = _progressControl.FindById<ProgressBarNode>("progressbar");
            _paddy_char = _progressControl.FindById<ContainerNode>("paddy_char");
            _totalCapHolder = _progressControl.FindById<ControlNode>("totalCapHolder");
            _idle = _progressbar.FindById<ContainerNode>("idle");
            _win = _progressbar.FindById<ContainerNode>("win");

            _capValue = _totalCapHolder.FindById<BitmapTextNode>("capValue");
            _chestHolder = _totalCapHolder.FindById<ContainerNode>("chestHolder");

            base.InitializeComponents();
        }

        #endregion
    }
}
