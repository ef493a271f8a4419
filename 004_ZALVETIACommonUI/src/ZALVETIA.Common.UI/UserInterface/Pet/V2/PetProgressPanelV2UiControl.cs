/*
 * A progress panel that turns game values into visuals on a tree of scene nodes: a progress
 * fraction, jackpot and diamond counts, and booster time. InitializeComponents resolves every node
 * field once by id, walking down from "panel", and every other member dereferences those fields.
 * Public methods either write values to progress bars and bitmap text, or send named string events
 * to a node's state machine through the small sync methods. OnInitialize wires the wheel buttons
 * to OnBarWheelClicked and the boost button to the boost animation. The holder properties let
 * outside code place milestone and tooltip nodes inside the panel.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("PetCommon/ProgressBar/progressBarV2.object")]
    public class PetProgressPanelV2UiControl : UiControl, IPetProgressPanelUiControl
    {
        /// <summary>
        /// Passed as the duration to GetAnimateProgressBarValueAction for both bars in
        /// SetProgressAsync, in whatever unit that action takes.
        /// </summary>
        private const int AnimationDuration = 1000;

        /// <summary>
        /// Root of the lookup tree; most other nodes are found beneath it.
        /// </summary>
        protected ControlNode _panel;
        protected ContainerNode _badges;
        protected ContainerNode _relegationLine;
        protected ControlNode _progressGlow;
        protected ControlNode _wheelStates;
        protected ControlNode _particlesStates;
        protected ControlNode _ribbon;
        protected ContainerNode _tooltipHolderV2;
        protected ContainerNode _progressBarHolderDown;
        protected ContainerNode _progressBarHolderUp;
        protected ProgressBarNode _progressBarBoosterTimer;
        protected ControlNode _indicatorMc;
        protected ControlNode _indicatorRelegation;
        protected ButtonNode _wheelBtn;
        protected ButtonNode _sweetPassWheelBtn;
        protected ControlNode _ribbon_txt;
        protected ControlNode _boostStates;
        protected WidgetNode _indicator;
        protected WidgetNode _indicatorRelegationIndicatorRelegation;
        protected BitmapTextNode _value;
        protected ButtonNode _boostBtn;
        protected ProgressBarNode _progressBar;
        protected ProgressBarNode _progressBarRelegation;
        protected ControlNode _boostAnimStates;
        protected ControlNode _bg_progress;
        protected ControlNode _particles;
        protected ControlNode _particlesBoost;
        protected ButtonNode _iButton;
        protected ControlNode _timer;
        protected ControlNode _animProgress;
        protected ControlNode _animBoost;
        protected BitmapTextNode _timerTxtHours;
        protected BitmapTextNode _timerTxtMinute;
        protected BitmapTextNode _timerTxtSeconds;

        public event Action OnRelegationClicked;
        /// <summary>
        /// Raised by both the default and the sweet-pass wheel button, so subscribers can't tell
        /// which one was pressed.
        /// </summary>
        public event Action OnBarWheelClicked;

        /// <summary>
        /// Returns the panel itself, for callers that hold it only through the interface.
        /// </summary>
        public UiControl UiControl => this;
        /// <summary>
        /// Milestones for the default track go into the "Up" holder and pass milestones into the
        /// "Down" holder.
        /// </summary>
        public ContainerNode DefaultMilestonesHolder => this._progressBarHolderUp;
        public ContainerNode PassMilestonesHolder => this._progressBarHolderDown;
        public ContainerNode TooltipHolder => this._tooltipHolderV2;

        public PetProgressPanelV2UiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // The base initialization runs before the handlers are attached.
            base.OnInitialize();

            // Wire up button events
            this._wheelBtn.Clicked += () => OnBarWheelClicked?.Invoke();
            // Both lambdas read the event when the click happens, so handlers subscribed later are
            // still called, and the null-conditional skips the call when there are no subscribers.
            this._sweetPassWheelBtn.Clicked += () => OnBarWheelClicked?.Invoke();
            // A boost click only plays the enlarge animation; shrinking back happens in
            // HideBoosterIndicator.
            this._boostBtn.Clicked += OnBoostClicked;
        }

        public void Show()
        {
            Panel_Show();
        }

        /// <summary>
        /// Sends events to three separate nodes: the glow, the boost-progress animation and the
        /// progress animation.
        /// </summary>
        public void ShowGlow()
        {
            ProgressGlow_Show();
            AnimBoost_ShowBoostProgress();
            AnimProgress_Show();
        }

        public void ShowRibbon()
        {
            Ribbon_RibbonShow();
        }

        public void HideRibbon()
        {
            Ribbon_RibbonOff();
        }

        /// <summary>
        /// Sends the same event as HideRibbon.
        /// </summary>
        public void RibbonOff()
        {
            Ribbon_RibbonOff();
        }

        /// <summary>
        /// true switches the bar background to its boost state, and false switches it back to
        /// default.
        /// </summary>
        public void ShowBoosterBackground(bool value)
        {
            if (value)
                BgProgress_Boost();
            else
                BgProgress_Default();
        }

        /// <summary>
        /// Sets both bars to the same value at once, with no animation, and replaces any earlier
        /// value.
        /// </summary>
        public void SetProgress(float value)
        {
            this._progressBarBoosterTimer.Numeric.Value = value;
            this._progressBar.Numeric.Value = value;
        }

        public Task SetProgressAsync(float value, CancellationToken disposeToken)
        {
            // Both animations start together, each from its own bar's current value, and the
            // returned task finishes when both end; for example, with a bar at 0.2, calling with
            // 0.5 animates 0.2→0.5 over AnimationDuration. disposeToken is handed to each
            // StartActionAsync.
            return Task.WhenAll(
                this._progressBarBoosterTimer.StartActionAsync(
                    this._progressBarBoosterTimer.GetAnimateProgressBarValueAction(
                        this._progressBarBoosterTimer.Numeric.Value,
                        value,
                        AnimationDuration),
                    disposeToken),
                this._progressBar.StartActionAsync(
                    this._progressBar.GetAnimateProgressBarValueAction(
                        this._progressBar.Numeric.Value,
                        value,
                        AnimationDuration),
                    disposeToken)
            );
        }

        /// <summary>
        /// Zero or negative hides the ribbon and returns before the text is touched, so the old
        /// number stays in the node. For 1 the singular text state is chosen, and for more the
        /// plural one. For example, 3 gives RibbonShow, then Jackpots, then the number 3.
        /// </summary>
        public void UpdateJackpotsNumber(int jackpotsNumber)
        {
            if (jackpotsNumber <= 0)
            {
                Ribbon_RibbonOff();
                return;
            }

            Ribbon_RibbonShow();

            if (jackpotsNumber == 1)
                RibbonTxt_Jackpot();
            else
                RibbonTxt_Jackpots();

            this._value.TextRenderer.Number = jackpotsNumber;
        }

        /// <summary>
        /// Uses the same ribbon and _value node as UpdateJackpotsNumber, so whichever of the two is
        /// called last decides the label and the number.
        /// </summary>
        public void UpdateDiamondsNumber(int diamondsNumber)
        {
            if (diamondsNumber <= 0)
            {
                Ribbon_RibbonOff();
                return;
            }

            Ribbon_RibbonShow();

            if (diamondsNumber == 1)
                RibbonTxt_JackpotDiamond();
            else
                RibbonTxt_JackpotsDiamond();

            this._value.TextRenderer.Number = diamondsNumber;
        }

        public void ShowBoostTimer()
        {
            BoostStates_ShowBoost();
        }

        public void HideBoostTimer()
        {
            BoostStates_Default();
        }

        /// <summary>
        /// TimeSpan custom formats give two-digit parts without a sign: "hh" is hours 00–23, "mm"
        /// is minutes and "ss" is seconds. For 1 day 5:30:10 the fields read "1d", "05", "30". For
        /// 5:30:10 they read "05", "30", "10". A negative span has Days below 1, so it takes the
        /// hours branch.
        /// </summary>
        public void UpdateBoosterTime(TimeSpan time)
        {
            var days = time.Days;

            if (days >= 1)
            {
                Timer_Day();
                // In the day layout every field shifts up one unit: the hours node shows days, the
                // minutes node shows hours and the seconds node shows minutes, so seconds are not
                // shown.
                this._timerTxtHours.TextRenderer.Text = $"{days}d";
                this._timerTxtMinute.TextRenderer.Text = $"{time:hh}";
                this._timerTxtSeconds.TextRenderer.Text = $"{time:mm}";
            }
            else
            {
                Timer_Hours();
                this._timerTxtHours.TextRenderer.Text = $"{time:hh}";
                this._timerTxtMinute.TextRenderer.Text = $"{time:mm}";
                this._timerTxtSeconds.TextRenderer.Text = $"{time:ss}";
            }
        }

        public void SetRelegationLine(float value)
        {
        }

        public void HideBoosterIndicator()
        {
            // The literal is the same string as States.SmallToBigBoost. The shrink event is sent
            // only while the machine is in that state, so calling this while the indicator is
            // already small does nothing.
            if (this._boostAnimStates.IsInState("smallToBig_boost"))
            {
                BoostAnimStates_BigToSmallBoost();
            }
        }

        /// <summary>
        /// Each click sends the enlarge event again rather than toggling.
        /// </summary>
        private void OnBoostClicked()
        {
            BoostAnimStates_SmallToBigBoost();
        }

        public void SetWheelStateDefault()
        {
            WheelStates_Default();
        }

        public void SetWheelStateSweetPass()
        {
            WheelStates_SweetPass();
        }

        public void ShowParticlesGlow()
        {
            ParticlesStates_ShowParticles();
        }

    #region State Management Code Region
    #region Sync Methods

        /// <summary>
        /// Each sync method sends one string event to one node's state machine and returns at once,
        /// without waiting for any animation. What the event does depends on the state machine
        /// defined in the scene resource.
        /// </summary>
        public void Panel_Default()
        {
            this._panel.StateMachine.SendEvent(States.Default);
        }

        public void Panel_Show()
        {
            this._panel.StateMachine.SendEvent(States.Show);
        }

        public void BgProgress_Default()
        {
            this._bg_progress.StateMachine.SendEvent(States.Default);
        }

        public void BgProgress_Boost()
        {
            this._bg_progress.StateMachine.SendEvent(States.Boost);
        }

        public void AnimProgress_Default()
        {
            this._animProgress.StateMachine.SendEvent(States.Default);
        }

        public void AnimProgress_Show()
        {
            this._animProgress.StateMachine.SendEvent(States.Show);
        }

        public void AnimBoost_DefaultBoostProgress()
        {
            this._animBoost.StateMachine.SendEvent(States.DefaultBoostProgress);
        }

        public void AnimBoost_ShowBoostProgress()
        {
            this._animBoost.StateMachine.SendEvent(States.ShowBoostProgress);
        }

        public void Particles_HideParticles()
        {
            this._particles.StateMachine.SendEvent(States.HideParticles);
        }

        public void Particles_ShowParticles()
        {
            this._particles.StateMachine.SendEvent(States.ShowParticles);
        }

        public void ParticlesBoost_HideParticlesBoost()
        {
            this._particlesBoost.StateMachine.SendEvent(States.HideParticlesBoost);
        }

        public void ParticlesBoost_ShowParticlesBoost()
        {
            this._particlesBoost.StateMachine.SendEvent(States.ShowParticlesBoost);
        }

        public void IButton_Up()
        {
            this._iButton.StateMachine.SendEvent(States.Up);
        }

        public void ProgressGlow_Hide()
        {
            this._progressGlow.StateMachine.SendEvent(States.Hide);
        }

        public void ProgressGlow_Show()
        {
            this._progressGlow.StateMachine.SendEvent(States.Show);
        }

        public void WheelStates_Unlock()
        {
            this._wheelStates.StateMachine.SendEvent(States.Unlock);
        }

        public void WheelStates_Lock()
        {
            this._wheelStates.StateMachine.SendEvent(States.Lock);
        }

        public void WheelStates_Default()
        {
            this._wheelStates.StateMachine.SendEvent(States.Default);
        }

        public void WheelStates_SweetPass()
        {
            this._wheelStates.StateMachine.SendEvent(States.SweetPass);
        }

        public void WheelBtn_Up()
        {
            this._wheelBtn.StateMachine.SendEvent(States.Up);
        }

        public void WheelBtn_GoToNextBoard()
        {
            this._wheelBtn.StateMachine.SendEvent(States.GoToNextBoard);
        }

        public void SweetPassWheelBtn_Up()
        {
            this._sweetPassWheelBtn.StateMachine.SendEvent(States.Up);
        }

        public void SweetPassWheelBtn_GoToNextBoard()
        {
            this._sweetPassWheelBtn.StateMachine.SendEvent(States.GoToNextBoard);
        }

        public void ParticlesStates_HideParticles()
        {
            this._particlesStates.StateMachine.SendEvent(States.HideParticles);
        }

        public void ParticlesStates_ShowParticles()
        {
            this._particlesStates.StateMachine.SendEvent(States.ShowParticles);
        }

        public void Ribbon_RibbonOff()
        {
            this._ribbon.StateMachine.SendEvent(States.RibbonOff);
        }

        public void Ribbon_RibbonShow()
        {
            this._ribbon.StateMachine.SendEvent(States.RibbonShow);
        }

        public void RibbonTxt_Default()
        {
            this._ribbon_txt.StateMachine.SendEvent(States.Default);
        }

        public void RibbonTxt_Jackpot()
        {
            this._ribbon_txt.StateMachine.SendEvent(States.Jackpot);
        }

        public void RibbonTxt_Jackpots()
        {
            this._ribbon_txt.StateMachine.SendEvent(States.Jackpots);
        }

        public void RibbonTxt_JackpotDiamond()
        {
            this._ribbon_txt.StateMachine.SendEvent(States.JackpotDiamond);
        }

        public void RibbonTxt_JackpotsDiamond()
        {
            this._ribbon_txt.StateMachine.SendEvent(States.JackpotsDiamond);
        }

        public void BoostStates_Default()
        {
            this._boostStates.StateMachine.SendEvent(States.Default);
        }

        public void BoostStates_ShowBoost()
        {
            this._boostStates.StateMachine.SendEvent(States.ShowBoost);
        }

        public void BoostBtn_Up()
        {
            this._boostBtn.StateMachine.SendEvent(States.Up);
        }

        public void BoostAnimStates_SmallToBigBoost()
        {
            this._boostAnimStates.StateMachine.SendEvent(States.SmallToBigBoost);
        }

        public void BoostAnimStates_BigToSmallBoost()
        {
            this._boostAnimStates.StateMachine.SendEvent(States.BigToSmallBoost);
        }

        public void Timer_Day()
        {
            this._timer.StateMachine.SendEvent(States.Day);
        }

        public void Timer_Hours()
        {
            this._timer.StateMachine.SendEvent(States.Hours);
        }
        #endregion
        #endregion

        #region Constants
        /// <summary>
        /// Event names shared across nodes. The same constant, such as Default or Show, is sent to
        /// different machines, and each machine interprets it on its own.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Boost = "boost";
            public const string DefaultBoostProgress = "defaultBoostProgress";
            public const string ShowBoostProgress = "showBoostProgress";
            public const string HideParticles = "hideParticles";
            public const string ShowParticles = "showParticles";
            public const string HideParticlesBoost = "hideParticlesBoost";
            public const string ShowParticlesBoost = "showParticlesBoost";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Unlock = "unlock";
            public const string Lock = "lock";
            public const string SweetPass = "sweetPass";
            public const string GoToNextBoard = "goToNextBoard";
            public const string RibbonOff = "ribbonOff";
            public const string RibbonShow = "ribbonShow";
            public const string Jackpot = "jackpot";
            public const string Jackpots = "jackpots";
            public const string JackpotDiamond = "jackpotDiamond";
            public const string JackpotsDiamond = "jackpotsDiamond";
            public const string ShowBoost = "showBoost";
            /// <summary>
            /// These two names keep their underscores because the scene uses them as they stand,
            /// and HideBoosterIndicator checks the same literal with IsInState.
            /// </summary>
            public const string SmallToBigBoost = "smallToBig_boost";
            public const string BigToSmallBoost = "bigToSmall_boost";
            public const string Day = "day";
            public const string Hours = "hours";
        }
        #endregion

        protected override void InitializeComponents()
        {
            // Each lookup runs inside a parent found earlier, so the statement order follows the
            // scene tree. For example, panel → Badges → IndicatorMc → Indicator → progressBar →
            // bg_progress → animProgress. Moving a child lookup above its parent would dereference
            // a field that is still null.
            this._panel = this._sceneObject.FindById<ControlNode>("panel");
            this._badges = this._panel.FindById<ContainerNode>("Badges");
            this._relegationLine = this._panel.FindById<ContainerNode>("relegationLine");
            this._progressGlow = this._panel.FindById<ControlNode>("progressGlow");
            this._wheelStates = this._panel.FindById<ControlNode>("wheelStates");
            this._particlesStates = this._panel.FindById<ControlNode>("particlesStates");
            this._ribbon = this._panel.FindById<ControlNode>("ribbon");
            this._tooltipHolderV2 = this._panel.FindById<ContainerNode>("tooltipHolderV2");
            this._progressBarHolderDown = this._panel.FindById<ContainerNode>("progressBarHolderDown");
            this._progressBarHolderUp = this._panel.FindById<ContainerNode>("progressBarHolderUp");
            this._progressBarBoosterTimer = this._panel.FindById<ProgressBarNode>("progressBarBoosterTimer");
            this._indicatorMc = this._badges.FindById<ControlNode>("IndicatorMc");
            this._indicatorRelegation = this._relegationLine.FindById<ControlNode>("IndicatorRelegation");
            this._wheelBtn = this._wheelStates.FindById<ButtonNode>("wheelBtn");
            this._sweetPassWheelBtn = this._wheelStates.FindById<ButtonNode>("sweetPassWheelBtn");
            this._ribbon_txt = this._ribbon.FindById<ControlNode>("ribbon_txt");
            // The boost state node, and under it the boost button and the timer, lie inside the
            // booster progress bar rather than directly under the panel.
            this._boostStates = this._progressBarBoosterTimer.FindById<ControlNode>("boostStates");
            this._indicator = this._indicatorMc.FindById<WidgetNode>("Indicator");
            this._indicatorRelegationIndicatorRelegation = this._indicatorRelegation.FindById<WidgetNode>("IndicatorRelegation");
            this._value = this._ribbon_txt.FindById<BitmapTextNode>("value");
            this._boostBtn = this._boostStates.FindById<ButtonNode>("boostBtn");
            this._progressBar = this._indicator.FindById<ProgressBarNode>("progressBar");
            this._progressBarRelegation = this._indicatorRelegationIndicatorRelegation.FindById<ProgressBarNode>("progressBarRelegation");
            this._boostAnimStates = this._boostBtn.FindById<ControlNode>("boostAnimStates");
            this._bg_progress = this._progressBar.FindById<ControlNode>("bg_progress");
            this._particles = this._progressBar.FindById<ControlNode>("particles");
            this._particlesBoost = this._progressBar.FindById<ControlNode>("particlesBoost");
            this._iButton = this._progressBarRelegation.FindById<ButtonNode>("iButton");
            // The timer sits inside the boost button's animation node, and its three text fields
            // are found under it.
            this._timer = this._boostAnimStates.FindById<ControlNode>("Timer");
            this._animProgress = this._bg_progress.FindById<ControlNode>("animProgress");
            this._animBoost = this._bg_progress.FindById<ControlNode>("animBoost");
            this._timerTxtHours = this._timer.FindById<BitmapTextNode>("timerTxtHours");
            this._timerTxtMinute = this._timer.FindById<BitmapTextNode>("timerTxtMinute");
            this._timerTxtSeconds = this._timer.FindById<BitmapTextNode>("timerTxtSeconds");

            // The base initializer runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
