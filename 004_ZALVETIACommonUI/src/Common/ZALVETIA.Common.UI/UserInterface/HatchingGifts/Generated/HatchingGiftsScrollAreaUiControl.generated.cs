/*
 * Wraps one hatching scroll slot loaded from a scene resource. InitializeComponents resolves a
 * nested tree of named nodes, and the rest of the class drives them. Callers subscribe to three
 * button events that forward straight to the button nodes, and push remaining times through
 * UpdateTimer and UpdateExpirationTimer. They also set the gem price and icon on the open-now
 * button, and move each animated node by sending string events named in States. Every member that
 * touches a node needs InitializeComponents to have run first, because that is the only place the
 * node fields are assigned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Fsm;
using Monosyne.Ext;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;


namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    [NotUniquePerMoment(5), SceneResource("HatchingGifts/ScrollCenter/hatchingScrollArea.object")]
    public class HatchingGiftsScrollAreaUiControl : UiControl 
    {
        public HatchingGiftsScrollAreaUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// Handlers are attached directly to the tooltip button's Clicked event.
        /// _btnPotentialRewardsTooltip is assigned only in InitializeComponents, so adding or
        /// removing a handler before then dereferences null.
        /// </summary>
        public event Action ScrollClicked
        {
            add => _btnPotentialRewardsTooltip.Clicked += value;
            remove => _btnPotentialRewardsTooltip.Clicked -= value;
        }

        /// <summary>
        /// Forwards to the open button's Clicked event, with the same dependency on
        /// InitializeComponents.
        /// </summary>
        public event Action OpenButtonClicked
        {
            add => _openBtn.Clicked += value;
            remove => _openBtn.Clicked -= value;
        }

        /// <summary>
        /// Forwards to the open-now button's Clicked event. DisableOpenNowButton sets that button's
        /// Disabled flag.
        /// </summary>
        public event Action OpenNowButtonClicked
        {
            add => _openNowBtn.Clicked += value;
            remove => _openNowBtn.Clicked -= value;
        }

        /// <summary>
        /// Node handles filled by InitializeComponents. Each one is found by id under a node listed
        /// earlier in that method, and all of them stay null until it runs.
        /// </summary>
        protected  ControlNode _scrollStates;
        protected  ControlNode _spinBaseStates;
        protected  ControlNode _scrollHolderStates;
        protected  ControlNode _ctaAnimStates;
        protected  ControlNode _hatchingTimeStates;
        protected  ContainerNode _scrollTooltipHolder;
        protected  ControlNode _hideArtAnimStates;
        protected  ControlNode _showArtAnimStates;
        protected  ControlNode _fxHatchedScrollStates;
        protected  ControlNode _ctaIndicatorStates;
        protected  BitmapTextNode _timerText;
        protected  ButtonNode _btnPotentialRewardsTooltip;
        protected  ContainerNode _artScrollHolder;
        protected  ButtonNode _openBtn;
        protected  ControlNode _openNowStates;
        protected  ControlNode _expiresStates;
        protected  ButtonNode _openNowBtn;
        protected  MultilineBitmapTextNode _expiredTimerText;
        protected  BitmapTextNode _gemsValue;
        protected  LinearLayoutGroupNode _gemsIconHolder;

        public ContainerNode ArtScrollHolder => _artScrollHolder;

        public ContainerNode ScrollTooltipHolder => _scrollTooltipHolder;

        /// <summary>
        /// Both timers share GetFormattedTime. The countdown text sits under hatchingTimeStates,
        /// and the expiry text sits under the open button's expiresStates.
        /// </summary>
        public void UpdateTimer(TimeSpan remainingTime) => 
            _timerText.TextRenderer.Text = GetFormattedTime(remainingTime);

        public void UpdateExpirationTimer(TimeSpan remainingTime) => 
            _expiredTimerText.TextRenderer.Text = GetFormattedTime(remainingTime);

        /// <summary>
        /// Picks a format by size: over 48 hours shows rounded days, one hour or less shows minutes
        /// or seconds, and anything in between shows floored hours with two-digit minutes.
        /// Math.Round uses its default round-half-to-even, so 60 hours (2.5 days) shows "2d" and 84
        /// hours (3.5 days) shows "4d".
        /// </summary>
        private static string GetFormattedTime(TimeSpan timeSpan)
        {
            if (timeSpan.TotalHours > 48)
            {
                // For 50 hours, 50 / 24 = 2.08, which rounds to 2, giving "2d".
                int days = (int)Math.Round(timeSpan.TotalHours / 24);
                return $"{days}d";
            }

            // Covers exactly one hour and below, including zero and negative spans.
            if (timeSpan.TotalHours <= 1)
            {
                // The rounded value is the one shown, while the floored value picks the branch.
                // For 1m40s the floor is 1 and the rounded value is 2, giving "2m". For 0m50s the
                // floor is 0, so it goes to seconds even though it rounds to 1.
                int receivedMinutes = (int)Math.Round(timeSpan.TotalMinutes);
                int remainingMinutes = (int)Math.Floor(timeSpan.TotalMinutes);
                // Anything from 59m30s (59.5 rounds to 60) through exactly 60m ends here and
                // prints as one hour instead of "60m".
                if (receivedMinutes == 60)
                {
                    return $"1h:00m";
                }

                // A span of -30s has TotalMinutes -0.5, which floors to -1 and rounds to 0, so
                // this returns "0m".
                if (remainingMinutes != 0)
                {
                    return $"{receivedMinutes}m";
                }
                // Under a minute, the Seconds component is the whole-second count. It is raised to
                // at least 1, so a zero span and 0.9s both show "1s".
                int remainingSeconds = timeSpan.Seconds <= 1 ? 1 : timeSpan.Seconds;
                return $"{remainingSeconds}s";
            }

            // Reached for spans above one hour up to and including 48 hours. 25h05m gives
            // "25h:05m" and 48h gives "48h:00m". 1h00m20s gives "1h:00m", the same text the
            // sub-hour rounding case produces.
            int hours = (int)Math.Floor(timeSpan.TotalHours);
            return $"{hours}h:{timeSpan.Minutes:D2}m";
        }

        /// <summary>
        /// Writes the amount, converted with the ToCommaSeparatedString extension, into the
        /// gemsValue text inside the open-now button.
        /// </summary>
        public void SetOpenNowGemsAmount(double amount) => 
            _gemsValue.TextRenderer.Text = amount.ToCommaSeparatedString();

        /// <summary>
        /// A null icon is ignored. Nothing here removes an icon from an earlier call, so each
        /// non-null call attaches one more child to gemsIconHolder.
        /// </summary>
        public void SetOpenNowGemIcon(LayoutElementUiControlBase icon)
        {
            if (icon != null)
            {
                _gemsIconHolder.AddLayoutElementAsChild(icon);
            }
        }

        /// <summary>
        /// Sends the disableOpenNow event first, then sets the button's Disabled flag.
        /// </summary>
        public void DisableOpenNowButton()
        {
            OpenNowStates_DisableOpenNow();
            _openNowBtn.Disabled = true;
        }

        public void EnableOpenNowButton()
        {
            // Acts only when the open-now machine is in disableOpenNow. From any other state, such
            // as introOpenNow or hideOnBuy, it returns without sending staticOpenNow or clearing
            // Disabled.
            if (!_openNowStates.IsInState(States.DisableOpenNow))
            {
                return;
            }

            OpenNowStates_StaticOpenNow();
            _openNowBtn.Disabled = false;
        }

        /// <summary>
        /// Counts as empty only while the scroll holder machine is in hideArt, the state
        /// ScrollHolderStates_HideArt requests.
        /// </summary>
        public bool IsInEmptyState() => 
            _scrollHolderStates.IsInState(States.HideArt);

        /// <summary>
        /// Unlike the void wrappers below, this returns the task from PostStateMachineEventAsync
        /// for intro on showArtAnimStates. The token is passed through, so callers can await or
        /// cancel it.
        /// </summary>
        public Task ShowArtAsync(CancellationToken token) => 
            _showArtAnimStates.PostStateMachineEventAsync(States.Intro, token);

        /// <summary>
        /// Event names shared by all of this control's node machines. One value, such as intro,
        /// empty or up, is sent to several different nodes, so its effect depends on which machine
        /// receives it.
        /// </summary>
        public static class States
        {
            public const string IntroScroll = "introScroll";
            public const string StaticScroll = "staticScroll";
            public const string OutroScroll = "outroScroll";
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string HideArt = "hideArt";
            public const string ShowArt = "showArt";
            public const string IdleSlow = "idleSlow";
            public const string IdleFast = "idleFast";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Open = "open";
            public const string OpenNow = "openNow";
            public const string Show = "show";
            public const string IntroOpenNow = "introOpenNow";
            public const string StaticOpenNow = "staticOpenNow";
            public const string OutroOpenNow = "outroOpenNow";
            public const string HideOnBuy = "hideOnBuy";
            public const string DisableOpenNow = "disableOpenNow";
        }

        /// <summary>
        /// Each wrapper sends one States value to one node's machine and returns nothing to await.
        /// The method name is the node name followed by the event.
        /// </summary>
        public void ScrollStates_IntroScroll() =>
            _scrollStates.StateMachine.SendEvent(States.IntroScroll);
        public void ScrollStates_StaticScroll() =>
            _scrollStates.StateMachine.SendEvent(States.StaticScroll);
        public void ScrollStates_OutroScroll() =>
            _scrollStates.StateMachine.SendEvent(States.OutroScroll);
        public void ScrollStates_Empty() =>
            _scrollStates.StateMachine.SendEvent(States.Empty);
        public void SpinBaseStates_Empty() =>
            _spinBaseStates.StateMachine.SendEvent(States.Empty);
        public void SpinBaseStates_Intro() =>
            _spinBaseStates.StateMachine.SendEvent(States.Intro);
        public void SpinBaseStates_Static() =>
            _spinBaseStates.StateMachine.SendEvent(States.Static);
        public void SpinBaseStates_Outro() =>
            _spinBaseStates.StateMachine.SendEvent(States.Outro);
        public void ScrollHolderStates_HideArt() =>
            _scrollHolderStates.StateMachine.SendEvent(States.HideArt);
        public void ScrollHolderStates_ShowArt() =>
            _scrollHolderStates.StateMachine.SendEvent(States.ShowArt);
        public void HideArtAnimStates_Empty() =>
            _hideArtAnimStates.StateMachine.SendEvent(States.Empty);
        public void HideArtAnimStates_Intro() =>
            _hideArtAnimStates.StateMachine.SendEvent(States.Intro);
        public void HideArtAnimStates_Static() =>
            _hideArtAnimStates.StateMachine.SendEvent(States.Static);
        public void HideArtAnimStates_Outro() =>
            _hideArtAnimStates.StateMachine.SendEvent(States.Outro);
        public void ShowArtAnimStates_Empty() =>
            _showArtAnimStates.StateMachine.SendEvent(States.Empty);
        public void ShowArtAnimStates_Intro() =>
            _showArtAnimStates.StateMachine.SendEvent(States.Intro);
        public void ShowArtAnimStates_IdleSlow() =>
            _showArtAnimStates.StateMachine.SendEvent(States.IdleSlow);
        public void ShowArtAnimStates_IdleFast() =>
            _showArtAnimStates.StateMachine.SendEvent(States.IdleFast);
        public void ShowArtAnimStates_Outro() =>
            _showArtAnimStates.StateMachine.SendEvent(States.Outro);
        public void ShowArtAnimStates_Static() =>
            _showArtAnimStates.StateMachine.SendEvent(States.Static);
        public void BtnPotentialRewardsTooltip_Up() =>
            _btnPotentialRewardsTooltip.StateMachine.SendEvent(States.Up);
        public void FxHatchedScrollStates_Hide() =>
            _fxHatchedScrollStates.StateMachine.SendEvent(States.Hide);
        public void FxHatchedScrollStates_Intro() =>
            _fxHatchedScrollStates.StateMachine.SendEvent(States.Intro);
        public void CtaAnimStates_Empty() =>
            _ctaAnimStates.StateMachine.SendEvent(States.Empty);
        public void CtaAnimStates_Intro() =>
            _ctaAnimStates.StateMachine.SendEvent(States.Intro);
        public void CtaAnimStates_Static() =>
            _ctaAnimStates.StateMachine.SendEvent(States.Static);
        public void CtaAnimStates_Outro() =>
            _ctaAnimStates.StateMachine.SendEvent(States.Outro);
        public void CtaIndicatorStates_Hide() =>
            _ctaIndicatorStates.StateMachine.SendEvent(States.Hide);
        public void CtaIndicatorStates_Open() =>
            _ctaIndicatorStates.StateMachine.SendEvent(States.Open);
        public void CtaIndicatorStates_OpenNow() =>
            _ctaIndicatorStates.StateMachine.SendEvent(States.OpenNow);
        public void OpenBtn_Up() =>
            _openBtn.StateMachine.SendEvent(States.Up);
        public void ExpiresStates_Hide() =>
            _expiresStates.StateMachine.SendEvent(States.Hide);
        public void ExpiresStates_Show() =>
            _expiresStates.StateMachine.SendEvent(States.Show);
        public void OpenNowStates_Empty() =>
            _openNowStates.StateMachine.SendEvent(States.Empty);
        public void OpenNowStates_IntroOpenNow() =>
            _openNowStates.StateMachine.SendEvent(States.IntroOpenNow);
        public void OpenNowStates_StaticOpenNow() =>
            _openNowStates.StateMachine.SendEvent(States.StaticOpenNow);
        public void OpenNowStates_OutroOpenNow() =>
            _openNowStates.StateMachine.SendEvent(States.OutroOpenNow);
        public void OpenNowStates_HideOnBuy() =>
            _openNowStates.StateMachine.SendEvent(States.HideOnBuy);
        public void OpenNowStates_DisableOpenNow() =>
            _openNowStates.StateMachine.SendEvent(States.DisableOpenNow);
        public void OpenNowBtn_Up() =>
            _openNowBtn.StateMachine.SendEvent(States.Up);
        public void HatchingTimeStates_Empty() =>
            _hatchingTimeStates.StateMachine.SendEvent(States.Empty);
        public void HatchingTimeStates_Intro() =>
            _hatchingTimeStates.StateMachine.SendEvent(States.Intro);
        public void HatchingTimeStates_Static() =>
            _hatchingTimeStates.StateMachine.SendEvent(States.Static);
        public void HatchingTimeStates_Outro() =>
            _hatchingTimeStates.StateMachine.SendEvent(States.Outro);

        /// <summary>
        /// Order matters here, because each lookup searches under a node assigned by an earlier
        /// line. For example, _openNowBtn is found in _openNowStates, which is inside
        /// _ctaIndicatorStates, then _ctaAnimStates, then _scrollStates. Moving a line above its
        /// parent's lookup would search from a null field. base.InitializeComponents runs last,
        /// after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _scrollStates = _sceneObject.FindById<ControlNode>("scrollStates");
            _spinBaseStates = _scrollStates.FindById<ControlNode>("spinBaseStates");
            _scrollHolderStates = _scrollStates.FindById<ControlNode>("scrollHolderStates");
            _ctaAnimStates = _scrollStates.FindById<ControlNode>("ctaAnimStates");
            _hatchingTimeStates = _scrollStates.FindById<ControlNode>("hatchingTimeStates");
            _scrollTooltipHolder = _scrollStates.FindById<ContainerNode>("scrollTooltipHolder");
            _hideArtAnimStates = _scrollHolderStates.FindById<ControlNode>("hideArtAnimStates");
            _showArtAnimStates = _scrollHolderStates.FindById<ControlNode>("showArtAnimStates");
            _fxHatchedScrollStates = _scrollHolderStates.FindById<ControlNode>("fxHatchedScrollStates");
            _ctaIndicatorStates = _ctaAnimStates.FindById<ControlNode>("ctaIndicatorStates");
            _timerText = _hatchingTimeStates.FindById<BitmapTextNode>("timerText");
            _btnPotentialRewardsTooltip = _showArtAnimStates.FindById<ButtonNode>("btnPotentialRewardsTooltip");
            _artScrollHolder = _showArtAnimStates.FindById<ContainerNode>("artScrollHolder");
            _openBtn = _ctaIndicatorStates.FindById<ButtonNode>("openBtn");
            _openNowStates = _ctaIndicatorStates.FindById<ControlNode>("openNowStates");
            // expiresStates, and through it the expiry timer text, is nested inside the open
            // button rather than beside it.
            _expiresStates = _openBtn.FindById<ControlNode>("expiresStates");
            _openNowBtn = _openNowStates.FindById<ButtonNode>("openNowBtn");
            _expiredTimerText = _expiresStates.FindById<MultilineBitmapTextNode>("expiredTimerText");
            _gemsValue = _openNowBtn.FindById<BitmapTextNode>("gemsValue");
            _gemsIconHolder = _openNowBtn.FindById<LinearLayoutGroupNode>("gemsIconHolder");

            base.InitializeComponents();
        }
    }
}
