/*
 * Binds a quest-indicator scene to code: it finds named nodes in the scene tree, exposes some of
 * them to the base class through overridden properties, and drives each node's state machine by
 * sending string events. InitializeComponents must run before any other member, because every node
 * field stays null until it is assigned there, and the event accessors dereference those fields
 * directly. The async methods post an event and await it, usually guarded by an IsInState check so
 * that repeated calls do not replay an animation. The parameterless helpers only send an event and
 * return at once. ToggleToasterAsync chains toaster intro, a timed or cancellable hold, and
 * toaster outro.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    [SceneResource("QuestsIndicator/SidePanel/ChaseIndicator.object")]
    [NotUniquePerMoment(4)]
    public class ChaseQuestIndicatorUiControl : QuestIndicatorUiControlBase
    {
        /// <summary>
        /// Event and state names shared by all the node state machines below. The same string
        /// serves both as an event to send and as a state to test, as IntroAsync does with Intro.
        /// Names such as Hide, Show, Intro, Outro, Default and Up go to several different nodes, so
        /// their effect depends on which node's machine receives them.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string MoveOut = "moveOut";
            public const string MoveIn = "moveIn";
            public const string DefaultOut = "defaultOut";
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Show = "show";
            public const string Outro = "outro";
            public const string HideToaster = "hideToaster";
            public const string ToasterIntro = "toasterIntro";
            public const string ToasterStatic = "toasterStatic";
            public const string ToasterOutro = "toasterOutro";
            public const string TextHide = "textHide";
            public const string TextStatic = "textStatic";
            public const string TextIntro = "textIntro";
            public const string TextOutro = "textOutro";
            public const string MissionText = "missionText";
            public const string DoneMessage = "doneMessage";
            public const string PreparingMission = "preparingMission";
            public const string NewMission = "newMission";
            public const string TryAgainIntro = "tryAgainIntro";
            public const string TryAgainOutro = "tryAgainOutro";
            public const string BtnHide = "btnHide";
            public const string BtnStatic = "btnStatic";
            public const string BtnIntro = "btnIntro";
            public const string BtnOutro = "btnOutro";
            public const string BtnAnimSwapOutro = "btnAnimSwapOutro";
            public const string BtnAnimSwapIntro = "btnAnimSwapIntro";
            public const string OneBtn = "oneBtn";
            public const string TwoBtn = "twoBtn";
            public const string GoQuestsBtn = "goQuestsBtn";
            public const string Up = "up";
            public const string AnimSpinIntro = "animSpinIntro";
            public const string AnimSpinOutro = "animSpinOutro";
            public const string Static = "static";
            public const string Icon = "icon";
            public const string IconMachine = "iconMachine";
            public const string HideBar = "hideBar";
            public const string ShowDone = "showDone";
            public const string ShowDoneStatic = "showDoneStatic";
            public const string ShowCompleted = "showCompleted";
            public const string ShowProgressionBar = "showProgressionBar";
            public const string ShowClaim = "showClaim";
            public const string DoneToClaim = "doneToClaim";
            public const string ShowTimer = "showTimer";
            public const string ClaimPressed = "claimPressed";
            public const string Quantity = "quantity";
            public const string Percent = "percent";
            public const string EnableBtn = "enableBtn";
            public const string EnableBtnDefault = "enableBtnDefault";
            public const string DisableBtn = "disableBtn";
            public const string Play = "play";
            public const string On = "on";
            public const string Off = "off";
        }

        /// <summary>
        /// Every node field is null until InitializeComponents assigns it. Most are looked up under
        /// a parent node found earlier, so the tree order of that method matters.
        /// </summary>
        protected ControlNode _stateMoveIndicators;
        protected ControlNode _soundsAll;
        protected ControlNode _questIconStates;
        protected ControlNode _soundMove;
        protected ControlNode _toasterStates;
        protected ContainerNode _holderIcon;
        protected ControlNode _defaultHolderIcon;
        protected ControlNode _barStates;
        protected RenderStatesNode _tag;
        protected ControlNode _statesClaim;
        protected ControlNode _iconBtnStates;
        protected ControlNode _textAnimStates;
        protected ControlNode _btnAnimStates;
        protected ControlNode _spinsLeft;
        protected ControlNode _iconStates;
        protected ProgressBarNode _progressbar;
        protected ControlNode _groupAmountStates;
        protected ContainerNode _timer;
        protected ButtonNode _claimBtn;
        protected ButtonNode _iconBtn;
        protected ControlNode _stateTextToaster;
        protected ControlNode _statesBtnToaster;
        protected BitmapTextNode _textSpinsLeft;
        protected ContainerNode _questTypeIconPlaceholder;
        protected ContainerNode _machineIcon;
        protected BitmapTextNode _amountRequired;
        protected BitmapTextNode _amountGained;
        protected BitmapTextNode _amountPercent;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected MultilineBitmapTextNode _missionTxt;
        protected ButtonNode _toChaseBtn;
        protected ButtonNode _goBtn;
        protected ButtonNode _questBtn;

        /// <summary>
        /// The quest-type placeholder and the machine icon container both sit under _iconStates,
        /// which IconStates_Icon and IconStates_IconMachine switch between.
        /// </summary>
        public override ContainerNode IconHolder => _questTypeIconPlaceholder;

        public ContainerNode MachineIconHolder => _machineIcon;

        /// <summary>
        /// These overrides hand the base class the progress bar, amount texts, toaster machine and
        /// CTA button machine. CtaBtnStates maps to _statesBtnToaster, not _btnAnimStates.
        /// </summary>
        protected override ProgressBarNode Progressbar => _progressbar;
        protected override BitmapTextNode AmountPercent => _amountPercent;
        protected override BitmapTextNode AmountGained => _amountGained;
        protected override BitmapTextNode AmountRequired => _amountRequired;
        protected override ControlNode ToasterStates => _toasterStates;
        protected override ControlNode CtaBtnStates => _statesBtnToaster;
        /// <summary>
        /// True only while the bar machine is exactly in ShowTimer. During any other bar state,
        /// including ShowProgressionBar or ShowClaim, it is false.
        /// </summary>
        public override bool IsTimerShown => _barStates.IsInState(States.ShowTimer);
        /// <summary>
        /// Derived from the spins-left text set by SetToasterSpinsLeft: null or "" gives false, any
        /// other text gives true. ToggleToasterAsync reads it once before its hold and again after
        /// it.
        /// </summary>
        private bool MissionHasSpins => !string.IsNullOrEmpty(_textSpinsLeft.TextLineRenderer.Text);

        /// <summary>
        /// All node lookups happen later, in InitializeComponents, not here.
        /// </summary>
        public ChaseQuestIndicatorUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The accessors forward straight to the button node, so subscribing before
        /// InitializeComponents would hit a null field. Both IndicatorSwiped and IndicatorClicked
        /// attach to _iconBtn: the first to its raw touch events, the second to its click.
        /// </summary>
        public override event Action<WidgetNode, AbstractTouchEvent> IndicatorSwiped
        {
            add => _iconBtn.TouchEvent += value;
            remove => _iconBtn.TouchEvent -= value;
        }

        /// <summary>
        /// Clicks on _questBtn, one of three buttons under _statesBtnToaster.
        /// </summary>
        public override event Action ToasterCtaClicked
        {
            add => _questBtn.Clicked += value;
            remove => _questBtn.Clicked -= value;
        }

        public override event Action IndicatorClicked
        {
            add => _iconBtn.Clicked += value;
            remove => _iconBtn.Clicked -= value;
        }

        /// <summary>
        /// Clicks on _goBtn, also under _statesBtnToaster.
        /// </summary>
        public override event Action OneBtnLetsGoCtaClicked
        {
            add => _goBtn.Clicked += value;
            remove => _goBtn.Clicked -= value;
        }

        /// <summary>
        /// Clicks on _toChaseBtn, the third button under _statesBtnToaster.
        /// </summary>
        public override event Action TwoBtnToQuestCtaClicked
        {
            add => _toChaseBtn.Clicked += value;
            remove => _toChaseBtn.Clicked -= value;
        }

        /// <summary>
        /// Plays the intro on the button animation machine (_btnAnimStates). It does not choose
        /// which buttons _statesBtnToaster shows.
        /// </summary>
        protected override void ShowToasterToQuestsButton()
        {
            BtnAnimStates_BtnIntro();
        }

        /// <summary>
        /// The "00" format pads to at least two digits and does not clamp: 5 gives "05", 123 gives
        /// "123" and -3 gives "-03". Callers must split the time into hours, minutes and seconds
        /// themselves.
        /// </summary>
        public override void SetTime(int hours, int minutes, int seconds)
        {
            _hours.TextRenderer.Text = $"{hours:00}";
            _minutes.TextRenderer.Text = $"{minutes:00}";
            _seconds.TextRenderer.Text = $"{seconds:00}";
        }

        /// <summary>
        /// ShowTimer and ShowProgressBar send events to the same bar machine, so the latest call
        /// decides what the bar shows.
        /// </summary>
        public override void ShowTimer()
        {
            BarStates_ShowTimer();
        }

        public override void ShowProgressBar()
        {
            BarStates_ShowProgressionBar();
        }

        /// <summary>
        /// Selects quantity display on the machine that holds the gained and required texts, as
        /// opposed to the percent text.
        /// </summary>
        protected override void SetProgressQuantity()
        {
            GroupAmountStates_Quantity();
        }

        protected override void SetProgressPercent()
        {
            GroupAmountStates_Percent();
        }

        /// <summary>
        /// Skips the post when the icon machine is already in Intro or Show. A repeated call then
        /// completes at once without restarting the animation. The token is passed through to the
        /// post.
        /// </summary>
        public override async Task IntroAsync(CancellationToken token)
        {
            if (!_questIconStates.IsInState(States.Intro) && !_questIconStates.IsInState(States.Show))
            {
                await _questIconStates.PostStateMachineEventAsync(States.Intro, token);
            }
        }

        public override void ShowDefaultMissionIcon()
        {
            DefaultHolderIcon_Show();
        }

        public override void HideDefaultMissionIcon()
        {
            DefaultHolderIcon_Hide();
        }

        public override void ShowClaimButton()
        {
            BarStates_DoneToClaim();
        }

        /// <summary>
        /// Returns the posted task directly, so the caller awaits the move-out itself.
        /// </summary>
        public override Task OutroToRightAsync(CancellationToken token)
        {
            return _stateMoveIndicators.PostStateMachineEventAsync(States.MoveOut, token);
        }

        public override Task IntroToLeftAsync(CancellationToken token)
        {
            return _stateMoveIndicators.PostStateMachineEventAsync(States.MoveIn, token);
        }

        /// <summary>
        /// Guarded like IntroAsync: if the bar is already in ShowDone or ShowDoneStatic, nothing is
        /// sent and the task completes immediately.
        /// </summary>
        public override async Task ShowDoneMissionAsync(CancellationToken token)
        {
            if (!_barStates.IsInState(States.ShowDone) && !_barStates.IsInState(States.ShowDoneStatic))
            {
                await _barStates.PostStateMachineEventAsync(States.ShowDone, token);
            }
        }

        /// <summary>
        /// Skips the outro when the icon is already leaving (Outro) or gone (Hide).
        /// </summary>
        public override async Task OutroAsync(CancellationToken token)
        {
            if (!_questIconStates.IsInState(States.Outro) && !_questIconStates.IsInState(States.Hide))
            {
                await _questIconStates.PostStateMachineEventAsync(States.Outro, token);
            }
        }

        /// <summary>
        /// Restarts only the bar machine; the icon, toaster and move machines keep their current
        /// states.
        /// </summary>
        public override void ResetIndicatorStates()
        {
            _barStates.RestartStateMachine();
        }

        /// <summary>
        /// Acts only while a claim is on screen. From DoneToClaim it jumps straight to ShowClaim,
        /// and from ShowClaim it resends ShowClaim. In any other bar state it does nothing.
        /// </summary>
        public override void CheckAndResetClaimAnimation()
        {
            if (_barStates.IsInState(States.ShowClaim) || _barStates.IsInState(States.DoneToClaim))
            {
                BarStates_ShowClaim();
            }
        }

        /// <summary>
        /// The text is assigned before the state switch, so the MissionText state appears with the
        /// new text already in place.
        /// </summary>
        public override void SetToasterMissionText(string missionText)
        {
            _missionTxt.TextBlockRenderer.Text = missionText;
            StateTextToaster_MissionText();
        }

        /// <summary>
        /// Hides the progress bar, switches the toaster text to its preparing state, and restores
        /// the default icon, all as immediate sends.
        /// </summary>
        public override void PrepareNextMission()
        {
            BarStates_HideBar();
            StateTextToaster_PreparingMission();
            ShowDefaultMissionIcon();
        }

        protected override void PlaySoundOnMove()
        {
            SoundMove_Play();
        }
        /// <summary>
        /// Only while the timer is shown: the bar machine is restarted to its initial state and
        /// then sent ShowTimer again, which re-enters the timer state instead of leaving the
        /// machine where the restart put it.
        /// </summary>
        public override void CheckAndResetTimerAnimation()
        {
            if (_barStates.IsInState(States.ShowTimer))
            {
                _barStates.StateMachine.Restart();
                BarStates_ShowTimer();
            }
        }

        /// <summary>
        /// Sets the text that MissionHasSpins checks. Passing null or "" makes ToggleToasterAsync
        /// skip the spins-left intro and outro.
        /// </summary>
        public void SetToasterSpinsLeft(string spinsLeftText)
        {
            _textSpinsLeft.TextLineRenderer.Text = spinsLeftText;
        }

        /// <summary>
        /// Runs one show-hold-hide cycle of the toaster. The intro and outro posts use only
        /// disposeToken, so a click never cuts an animation short; it only ends the hold early. The
        /// linked source fires when either token is cancelled.
        /// </summary>
        public override async Task ToggleToasterAsync(CancellationToken clickToken, CancellationToken disposeToken)
        {
            var tcs = new TaskCompletionSource();
            using (CancellationTokenSource cts = CancellationTokenSource.CreateLinkedTokenSource(clickToken, disposeToken))
            {
                // Sent without waiting, so the button intro runs alongside the toaster intro.
                ShowToasterToQuestsButton();
                await ToasterStates.PostStateMachineEventAsync(States.ToasterIntro, disposeToken);
                if (MissionHasSpins)
                {
                    await _spinsLeft.PostStateMachineEventAsync(States.Intro, disposeToken);
                }
                // If either token was already cancelled during the intro, the hold is skipped and
                // the code goes straight to the outro.
                if (!cts.Token.IsCancellationRequested)
                {
                    // The registration completes tcs when either token cancels. Disposing it after
                    // the hold means no callback remains once this block exits.
                    using (cts.Token.Register(() => tcs.TrySetResult()))
                    {
                        // The hold ends on whichever comes first: a 4000 wait on FramePulse, or
                        // cancellation through tcs. Task.WhenAny does not throw when the finished
                        // task is faulted or cancelled, so a cancelled disposeToken here still
                        // falls through to the outro posts below.
                        await Task.WhenAny(GameTimer.Wait(4000, FramePulse, disposeToken), tcs.Task);
                    }
                }

                if (MissionHasSpins)
                {
                    await _spinsLeft.PostStateMachineEventAsync(States.Outro, disposeToken);
                }
                // The toaster outro always runs last, after the optional spins-left outro, so the
                // toaster closes only once its contents have left.
                await ToasterStates.PostStateMachineEventAsync(States.ToasterOutro, disposeToken);
            }
        }

        /// <summary>
        /// The move helpers send without awaiting, unlike OutroToRightAsync and IntroToLeftAsync,
        /// which post the same MoveOut and MoveIn events and return a task.
        /// </summary>
        public void StateMoveIndicators_Default()
        {
            _stateMoveIndicators.StateMachine.SendEvent(States.Default);
        }

        public void StateMoveIndicators_MoveOut()
        {
            _stateMoveIndicators.StateMachine.SendEvent(States.MoveOut);
        }

        public void StateMoveIndicators_MoveIn()
        {
            _stateMoveIndicators.StateMachine.SendEvent(States.MoveIn);
        }

        public void StateMoveIndicators_DefaultOut()
        {
            _stateMoveIndicators.StateMachine.SendEvent(States.DefaultOut);
        }

        /// <summary>
        /// These icon helpers bypass the IsInState guards in IntroAsync and OutroAsync, so they can
        /// replay an animation that is already running.
        /// </summary>
        public void QuestIconStates_Hide()
        {
            _questIconStates.StateMachine.SendEvent(States.Hide);
        }

        public void QuestIconStates_Intro()
        {
            _questIconStates.StateMachine.SendEvent(States.Intro);
        }

        public void QuestIconStates_Show()
        {
            _questIconStates.StateMachine.SendEvent(States.Show);
        }

        public void QuestIconStates_Outro()
        {
            _questIconStates.StateMachine.SendEvent(States.Outro);
        }

        /// <summary>
        /// Direct sends to the toaster machine, the same node the base class reaches through
        /// ToasterStates.
        /// </summary>
        public void ToasterStates_HideToaster()
        {
            _toasterStates.StateMachine.SendEvent(States.HideToaster);
        }

        public void ToasterStates_ToasterIntro()
        {
            _toasterStates.StateMachine.SendEvent(States.ToasterIntro);
        }

        public void ToasterStates_ToasterStatic()
        {
            _toasterStates.StateMachine.SendEvent(States.ToasterStatic);
        }

        public void ToasterStates_ToasterOutro()
        {
            _toasterStates.StateMachine.SendEvent(States.ToasterOutro);
        }

        /// <summary>
        /// Text animation helpers target _textAnimStates, the parent of the toaster text machine
        /// _stateTextToaster below.
        /// </summary>
        public void TextAnimStates_TextHide()
        {
            _textAnimStates.StateMachine.SendEvent(States.TextHide);
        }

        public void TextAnimStates_TextStatic()
        {
            _textAnimStates.StateMachine.SendEvent(States.TextStatic);
        }

        public void TextAnimStates_TextIntro()
        {
            _textAnimStates.StateMachine.SendEvent(States.TextIntro);
        }

        public void TextAnimStates_TextOutro()
        {
            _textAnimStates.StateMachine.SendEvent(States.TextOutro);
        }

        /// <summary>
        /// Switches what the toaster text node shows. MissionText is the state
        /// SetToasterMissionText uses after filling _missionTxt.
        /// </summary>
        public void StateTextToaster_MissionText()
        {
            _stateTextToaster.StateMachine.SendEvent(States.MissionText);
        }

        public void StateTextToaster_DoneMessage()
        {
            _stateTextToaster.StateMachine.SendEvent(States.DoneMessage);
        }

        public void StateTextToaster_PreparingMission()
        {
            _stateTextToaster.StateMachine.SendEvent(States.PreparingMission);
        }

        public void StateTextToaster_NewMission()
        {
            _stateTextToaster.StateMachine.SendEvent(States.NewMission);
        }

        public void StateTextToaster_TryAgainIntro()
        {
            _stateTextToaster.StateMachine.SendEvent(States.TryAgainIntro);
        }

        public void StateTextToaster_TryAgainOutro()
        {
            _stateTextToaster.StateMachine.SendEvent(States.TryAgainOutro);
        }

        /// <summary>
        /// Helpers for the button animation machine. BtnIntro is the event
        /// ShowToasterToQuestsButton sends.
        /// </summary>
        public void BtnAnimStates_BtnHide()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnHide);
        }

        public void BtnAnimStates_BtnStatic()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnStatic);
        }

        public void BtnAnimStates_BtnIntro()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnIntro);
        }

        public void BtnAnimStates_BtnOutro()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnOutro);
        }

        public void BtnAnimStates_BtnAnimSwapOutro()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnAnimSwapOutro);
        }

        public void BtnAnimStates_BtnAnimSwapIntro()
        {
            _btnAnimStates.StateMachine.SendEvent(States.BtnAnimSwapIntro);
        }

        /// <summary>
        /// Choose the button layout inside the toaster. This is the machine the base class sees as
        /// CtaBtnStates.
        /// </summary>
        public void StatesBtnToaster_OneBtn()
        {
            _statesBtnToaster.StateMachine.SendEvent(States.OneBtn);
        }

        public void StatesBtnToaster_TwoBtn()
        {
            _statesBtnToaster.StateMachine.SendEvent(States.TwoBtn);
        }

        public void StatesBtnToaster_GoQuestsBtn()
        {
            _statesBtnToaster.StateMachine.SendEvent(States.GoQuestsBtn);
        }

        public void StatesBtnToaster_Hide()
        {
            _statesBtnToaster.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Sends Up to each button's own state machine, separate from the parent machines that show
        /// or hide the buttons.
        /// </summary>
        public void ToChaseBtn_Up()
        {
            _toChaseBtn.StateMachine.SendEvent(States.Up);
        }

        public void GoBtn_Up()
        {
            _goBtn.StateMachine.SendEvent(States.Up);
        }

        public void QuestBtn_Up()
        {
            _questBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Direct sends to the spins-left machine. Unlike ToggleToasterAsync, they do not check
        /// MissionHasSpins.
        /// </summary>
        public void SpinsLeft_Default()
        {
            _spinsLeft.StateMachine.SendEvent(States.Default);
        }

        public void SpinsLeft_Intro()
        {
            _spinsLeft.StateMachine.SendEvent(States.Intro);
        }

        public void SpinsLeft_Outro()
        {
            _spinsLeft.StateMachine.SendEvent(States.Outro);
        }

        public void SpinsLeft_AnimSpinIntro()
        {
            _spinsLeft.StateMachine.SendEvent(States.AnimSpinIntro);
        }

        public void SpinsLeft_AnimSpinOutro()
        {
            _spinsLeft.StateMachine.SendEvent(States.AnimSpinOutro);
        }

        public void SpinsLeft_Static()
        {
            _spinsLeft.StateMachine.SendEvent(States.Static);
        }

        /// <summary>
        /// Switch _iconStates, which holds both the quest-type placeholder and the machine icon
        /// container.
        /// </summary>
        public void IconStates_Icon()
        {
            _iconStates.StateMachine.SendEvent(States.Icon);
        }

        public void IconStates_IconMachine()
        {
            _iconStates.StateMachine.SendEvent(States.IconMachine);
        }

        /// <summary>
        /// Used by ShowDefaultMissionIcon, HideDefaultMissionIcon and PrepareNextMission.
        /// </summary>
        public void DefaultHolderIcon_Hide()
        {
            _defaultHolderIcon.StateMachine.SendEvent(States.Hide);
        }

        public void DefaultHolderIcon_Show()
        {
            _defaultHolderIcon.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// Bar machine helpers. IsTimerShown, ShowDoneMissionAsync and the check-and-reset methods
        /// test states of this same machine.
        /// </summary>
        public void BarStates_HideBar()
        {
            _barStates.StateMachine.SendEvent(States.HideBar);
        }

        public void BarStates_ShowDone()
        {
            _barStates.StateMachine.SendEvent(States.ShowDone);
        }

        public void BarStates_ShowDoneStatic()
        {
            _barStates.StateMachine.SendEvent(States.ShowDoneStatic);
        }

        public void BarStates_ShowCompleted()
        {
            _barStates.StateMachine.SendEvent(States.ShowCompleted);
        }

        public void BarStates_ShowProgressionBar()
        {
            _barStates.StateMachine.SendEvent(States.ShowProgressionBar);
        }

        public void BarStates_ShowClaim()
        {
            _barStates.StateMachine.SendEvent(States.ShowClaim);
        }

        public void BarStates_DoneToClaim()
        {
            _barStates.StateMachine.SendEvent(States.DoneToClaim);
        }

        public void BarStates_ShowTimer()
        {
            _barStates.StateMachine.SendEvent(States.ShowTimer);
        }

        public void BarStates_ClaimPressed()
        {
            _barStates.StateMachine.SendEvent(States.ClaimPressed);
        }

        /// <summary>
        /// Used by SetProgressQuantity and SetProgressPercent.
        /// </summary>
        public void GroupAmountStates_Quantity()
        {
            _groupAmountStates.StateMachine.SendEvent(States.Quantity);
        }

        public void GroupAmountStates_Percent()
        {
            _groupAmountStates.StateMachine.SendEvent(States.Percent);
        }

        /// <summary>
        /// Show or hide the node that holds _claimBtn.
        /// </summary>
        public void StatesClaim_Hide()
        {
            _statesClaim.StateMachine.SendEvent(States.Hide);
        }

        public void StatesClaim_Show()
        {
            _statesClaim.StateMachine.SendEvent(States.Show);
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Set the state of the node that holds _iconBtn, the source of IndicatorClicked and
        /// IndicatorSwiped.
        /// </summary>
        public void IconBtnStates_EnableBtn()
        {
            _iconBtnStates.StateMachine.SendEvent(States.EnableBtn);
        }

        public void IconBtnStates_EnableBtnDefault()
        {
            _iconBtnStates.StateMachine.SendEvent(States.EnableBtnDefault);
        }

        public void IconBtnStates_DisableBtn()
        {
            _iconBtnStates.StateMachine.SendEvent(States.DisableBtn);
        }

        public void IconBtn_Up()
        {
            _iconBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// The move-sound machine; PlaySoundOnMove sends Play to it.
        /// </summary>
        public void SoundMove_Default()
        {
            _soundMove.StateMachine.SendEvent(States.Default);
        }

        public void SoundMove_Play()
        {
            _soundMove.StateMachine.SendEvent(States.Play);
        }

        /// <summary>
        /// Toggles the soundsAll node, a sibling of _stateMoveIndicators at the scene root.
        /// </summary>
        public void SoundsAll_On()
        {
            _soundsAll.StateMachine.SendEvent(States.On);
        }

        public void SoundsAll_Off()
        {
            _soundsAll.StateMachine.SendEvent(States.Off);
        }

        /// <summary>
        /// Each lookup searches under a node assigned on an earlier line, so a parent must be found
        /// before its children; moving a line above its parent's lookup would search a null node.
        /// The base call comes last, so any base code that reads the overridden properties sees
        /// nodes that are already assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _stateMoveIndicators = _sceneObject.FindById<ControlNode>("stateMoveIndicators");
            _soundsAll = _sceneObject.FindById<ControlNode>("soundsAll");
            _questIconStates = _stateMoveIndicators.FindById<ControlNode>("questIconStates");
            _soundMove = _stateMoveIndicators.FindById<ControlNode>("soundMove");
            _toasterStates = _questIconStates.FindById<ControlNode>("toasterStates");
            _holderIcon = _questIconStates.FindById<ContainerNode>("holderIcon");
            _defaultHolderIcon = _questIconStates.FindById<ControlNode>("defaultHolderIcon");
            _barStates = _questIconStates.FindById<ControlNode>("barStates");
            _tag = _questIconStates.FindById<RenderStatesNode>("tag");
            _statesClaim = _questIconStates.FindById<ControlNode>("statesClaim");
            _iconBtnStates = _questIconStates.FindById<ControlNode>("iconBtnStates");
            _textAnimStates = _toasterStates.FindById<ControlNode>("textAnimStates");
            _btnAnimStates = _toasterStates.FindById<ControlNode>("btnAnimStates");
            _spinsLeft = _toasterStates.FindById<ControlNode>("spinsLeft");
            _iconStates = _holderIcon.FindById<ControlNode>("iconStates");
            _progressbar = _barStates.FindById<ProgressBarNode>("progressbar");
            _groupAmountStates = _barStates.FindById<ControlNode>("groupAmountStates");
            _timer = _barStates.FindById<ContainerNode>("timer");
            _claimBtn = _statesClaim.FindById<ButtonNode>("claimBtn");
            _iconBtn = _iconBtnStates.FindById<ButtonNode>("iconBtn");
            _stateTextToaster = _textAnimStates.FindById<ControlNode>("stateTextToaster");
            _statesBtnToaster = _btnAnimStates.FindById<ControlNode>("statesBtnToaster");
            _textSpinsLeft = _spinsLeft.FindById<BitmapTextNode>("textSpinsLeft");
            _questTypeIconPlaceholder = _iconStates.FindById<ContainerNode>("questTypeIconPlaceholder");
            _machineIcon = _iconStates.FindById<ContainerNode>("machineIcon");
            _amountRequired = _groupAmountStates.FindById<BitmapTextNode>("amountRequired");
            _amountGained = _groupAmountStates.FindById<BitmapTextNode>("amountGained");
            _amountPercent = _groupAmountStates.FindById<BitmapTextNode>("amountPercent");
            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _hours = _timer.FindById<BitmapTextNode>("hours");
            _missionTxt = _stateTextToaster.FindById<MultilineBitmapTextNode>("missionTxt");
            _toChaseBtn = _statesBtnToaster.FindById<ButtonNode>("toChaseBtn");
            _goBtn = _statesBtnToaster.FindById<ButtonNode>("goBtn");
            _questBtn = _statesBtnToaster.FindById<ButtonNode>("questBtn");
            base.InitializeComponents();
        }
    }
}
