/*
 * Drives the snaps side panel by turning game-level calls into string events on the state machines
 * of nodes looked up from a scene object. InitializeComponents resolves every node by id, parents
 * before children, and OnInitialize then wires the close button to the HideClick event. Public
 * methods such as SetDistance, SetBlurState and SetSpeedIndicatorAsync read a node's active state
 * to skip repeated transitions, then send or post one of the names in States. The only mutable
 * state the methods share is the current indicator speed and a request counter, which let
 * overlapping speed updates decide which one hides the speedometer at the end.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    /// <summary>
    /// The attribute names the scene object file whose node ids InitializeComponents looks up, so
    /// every id used there has to exist in that file.
    /// </summary>
    [SceneResource("Snaps/SidePanel/snapsPanel.object")]
    public class SnapsSidePanelUiControl : UiControl
    {
        /// <summary>
        /// Event names sent to the scene state machines; each string must match a state id in the
        /// scene file exactly. Several names are shared by more than one node, for example Empty is
        /// sent to claimFx, distanceStates, speedometerStates, soundStates, chaseStates and
        /// flashSalesStates.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Static = "static";
            public const string Hide = "hide";
            public const string Up = "up";
            /// <summary>
            /// Used only by the close panel button; the album and sprint buttons use Disabled
            /// instead.
            /// </summary>
            public const string Dis = "dis";
            public const string Empty = "empty";
            /// <summary>
            /// Sent only to claimFx, as the counterpart of Empty.
            /// </summary>
            public const string Animation = "animation";
            public const string WithoutCounter = "withoutCounter";
            public const string Appear = "appear";
            public const string StaticCounter = "staticCounter";
            public const string Adding = "adding";
            public const string Disappear = "disappear";
            public const string Normal = "normal";
            public const string Blur = "blur";
            /// <summary>
            /// Intro and Outro are also compared against GetActiveStateId, so these values double
            /// as guards for skipping repeated transitions.
            /// </summary>
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Speedometer1 = "speedometer1";
            public const string Speedometer2 = "speedometer2";
            public const string Speedometer3 = "speedometer3";
            public const string SpeedometerGlow1 = "speedometerGlow1";
            public const string SpeedometerGlow2 = "speedometerGlow2";
            public const string SpeedometerGlow3 = "speedometerGlow3";
            /// <summary>
            /// Transition states between two speed levels, chosen in SetSpeedIndicatorAsync from
            /// the previous and the requested speed.
            /// </summary>
            public const string Speedometer1To2 = "speedometer1_to_2";
            public const string Speedometer2To3 = "speedometer2_to_3";
            public const string Speedometer3To2 = "speedometer3_to_2";
            public const string Speedometer2To1 = "speedometer2_to_1";
            public const string Speedometer3To1 = "speedometer3_to_1";
            public const string Speedometer1To3 = "speedometer1_to_3";
            /// <summary>
            /// Sound states are events on soundStates, a node that plays no visible part in the
            /// shown code.
            /// </summary>
            public const string TimerTick = "timerTick";
            public const string SpecialMilestoneAppears = "specialMilestoneAppears";
            public const string SpecialMilestoneReached = "specialMilestoneReached";
            public const string FootprintsAppear = "footprintsAppear";
            public const string Disabled = "disabled";
            public const string Regular = "regular";
            public const string Special = "special";
        }


        private const int SpeedIndicatorDelayMs = 2500; // Delay before hiding speed indicator
        /// <summary>
        /// Each SetSpeedIndicatorAsync call increments this and keeps its own copy; after the delay
        /// only the call whose copy still equals this value hides the speedometer.
        /// </summary>
        private int _speedIndicatorLastRequestId;       // Last speed indicator request ID

        private const int ChaseTimerTickSoundFromSeconds = 10; // Seconds left when chase timer tick sound starts playing 

        /// <summary>
        /// Written by SetSpeedIndicatorAsync before the glow is posted and read on the next call to
        /// choose a transition state; while it is None no transition is played.
        /// </summary>
        public CharacterSpeed _curentIndicatorSpeed = CharacterSpeed.None; // Current character speed

        #region INodes from scene

        // PID(_closeButtonAnimation)
        // Path: snapsPanel > closeButtonAnimation
        protected ControlNode _closeButtonAnimation;

        // PID(_panelBackgroundStates)
        // Path: snapsPanel > panelBackgroundStates
        protected ControlNode _panelBackgroundStates;

        // PID(_footprintsHolder)
        // Path: snapsPanel > footprintsHolder
        protected ControlNode _footprintsHolder;

        // PID(_smallPrizeHolder)
        // Path: snapsPanel > smallPrizeHolder
        protected ControlNode _smallPrizeHolder;

        // PID(_pickingSignHolder)
        // Path: snapsPanel > pickingSignHolder
        protected ControlNode _pickingSignHolder;

        // PID(_distanceStates)
        // Path: snapsPanel > distanceStates
        protected ControlNode _distanceStates;

        // PID(_characterHolder)
        // Path: snapsPanel > characterHolder
        protected ControlNode _characterHolder;

        // PID(_characterBtn)
        // Path: snapsPanel > characterBtn
        protected ButtonNode _characterBtn;

        // PID(_speedometerStates)
        // Path: snapsPanel > speedometerStates
        protected ControlNode _speedometerStates;

        // PID(_soundStates)
        // Path: snapsPanel > soundStates
        protected ControlNode _soundStates;

        // PID(_albumBtn)
        // Path: snapsPanel > albumBtn
        protected ButtonNode _albumBtn;

        // PID(_infoBtn)
        // Path: snapsPanel > infoBtn
        protected ButtonNode _infoBtn;

        // PID(_chaseStates)
        // Path: snapsPanel > chaseStates
        protected ControlNode _chaseStates;

        // PID(_sprintBtn)
        // Path: snapsPanel > sprintBtn
        protected ButtonNode _sprintBtn;

        // PID(_flashSalesStates)
        // Path: snapsPanel > flashSalesStates
        protected ControlNode _flashSalesStates;

        // PID(_coinsAnimationHolder)
        // Path: snapsPanel > coinsAnimationHolder
        protected ControlNode _coinsAnimationHolder;

        // PID(_closePanelBtn)
        // Path: snapsPanel > closeButtonAnimation > closePanelBtn
        protected ButtonNode _closePanelBtn;

        // PID(_claimFx)
        // Path: snapsPanel > closeButtonAnimation > claimFx
        protected ControlNode _claimFx;

        // PID(_counter)
        // Path: snapsPanel > closeButtonAnimation > counter
        protected ControlNode _counter;

        // PID(_backgroundHolder)
        // Path: snapsPanel > panelBackgroundStates > backgroundHolder
        protected ContainerNode _backgroundHolder;

        // PID(_blurredBackgroundHolder)
        // Path: snapsPanel > panelBackgroundStates > blurredBackgroundHolder
        protected ContainerNode _blurredBackgroundHolder;

        // PID(_frame)
        // Path: snapsPanel > distanceStates > frame
        protected ContainerNode _frame;

        // PID(_photo)
        // Path: snapsPanel > distanceStates > photo
        protected ContainerNode _photo;

        // PID(_previewHolder)
        // Path: snapsPanel > distanceStates > previewHolder
        protected LinearLayoutGroupNode _previewHolder;

        // PID(_distance)
        // Path: snapsPanel > distanceStates > distance
        protected BitmapTextNode _distance;

        // PID(_speedIndicationStates)
        // Path: snapsPanel > speedometerStates > speedIndicationStates
        protected ControlNode _speedIndicationStates;

        // PID(_chaseSeconds)
        // Path: snapsPanel > chaseStates > chaseSeconds
        protected MultilineBitmapTextNode _chaseSeconds;

        // PID(_chaseMinutes)
        // Path: snapsPanel > chaseStates > chaseMinutes
        protected MultilineBitmapTextNode _chaseMinutes;

        // PID(_chaseHours)
        // Path: snapsPanel > chaseStates > chaseHours
        protected MultilineBitmapTextNode _chaseHours;

        // PID(_sprintBtnStates)
        // Path: snapsPanel > sprintBtn > sprintBtnStates
        protected ControlNode _sprintBtnStates;

        // PID(_cta)
        // Path: snapsPanel > sprintBtn > cta
        protected SpriteNode _cta;

        // PID(_carrotCountTxt)
        // Path: snapsPanel > sprintBtn > carrotCountTxt
        protected BitmapTextNode _carrotCountTxt;

        // PID(_flying_into)
        // Path: snapsPanel > closeButtonAnimation > claimFx > flying_into
        protected RenderStatesNode _flying_into;

        // PID(_counterText)
        // Path: snapsPanel > closeButtonAnimation > counter > counterText
        protected BitmapTextNode _counterText;

        // PID(_bttn_sprint)
        // Path: snapsPanel > sprintBtn > sprintBtnStates > bttn_sprint
        protected ContainerNode _bttn_sprint;

        // PID(_carrotsAmount)
        // Path: snapsPanel > sprintBtn > sprintBtnStates > bttn_sprint > carrotsAmount
        protected BitmapTextNode _carrotsAmount;

        #endregion

        /// <summary>
        /// Button for opening the snaps album from the side panel.
        /// </summary>
        public ButtonNode AlbumButton
        {
            get
            {
                return _albumBtn;
            }
        }

        /// <summary>
        ///  Button for showing snap chasing rules and information.
        /// </summary>
        public ButtonNode InfoButton
        {
            get
            {
                return _infoBtn;
            }
        }

        /// <summary>
        /// Button for activating sprint / special mode.
        /// </summary>
        public ButtonNode SprintButton
        {
            get
            {
                return _sprintBtn;
            }
        }

        /// <summary>
        ///  Container used as the default trail background when special Snaps trail theme IS NOT activated.
        /// </summary>
        public ContainerNode TrailBackgroundHolder
        {
            get
            {
                return _backgroundHolder;
            }
        }

        /// <summary>
        ///  Container used as the trail special theme background when the special Snaps trail theme IS activated.
        /// </summary>
        public ContainerNode TrailBlurredBackgroundHolder
        {
            get
            {
                return _blurredBackgroundHolder;
            }
        }

        /// <summary>
        /// Container used to display a regular prize sign.
        /// </summary>
        public ContainerNode SmallPrizeHolder
        {
            get
            {
                return _smallPrizeHolder;
            }
        }

        /// <summary>
        ///  Container used for the regular milestone signs shown on the distance bar.
        /// </summary>
        public ContainerNode RegularMilestoneHolder
        {
            get
            {
                return _pickingSignHolder;
            }
        }

        /// <summary>
        /// Container used for the special milestone sign shown on the distance progress bar.
        /// </summary>
        public ContainerNode SpecialMilestoneHolder
        {
            get
            {
                // Returns the same node as RegularMilestoneHolder, so regular and special
                // milestone signs are attached under one parent.
                return _pickingSignHolder;
            }
        }

        /// <summary>
        ///  Container used to display the Character follow footprints shown on the distance progress bar during special mode.
        /// </summary>
        public ContainerNode FootprintsHolder
        {
            get
            {
                // The field is declared as ControlNode but returned as ContainerNode, which
                // compiles only because ControlNode derives from ContainerNode.
                return _footprintsHolder;
            }
        }

        /// <summary>
        /// Linear layout holder used as an anchor point for positioning snap preview elements.
        /// </summary>
        public LinearLayoutGroupNode PreviewTrailItemHolder
        {
            get
            {
                // Same parent node as the preview frame and photo holders, so all of them follow
                // the distanceStates intro and outro.
                return _previewHolder;
            }
        }

        /// <summary>
        /// Container used to display the prize frame during snap preview animation.
        /// </summary>
        public ContainerNode PreviewFrameHolder
        {
            get
            {
                return _frame;
            }
        }

        /// <summary>
        /// Container used to display the prize icon during snap preview animation.
        /// </summary>
        public ContainerNode PreviewPhotoHolder
        {
            get
            {
                return _photo;
            }
        }

        /// <summary>
        /// Container used as an attachment point for runner character snap view.
        /// </summary>
        public ContainerNode CharacterHolder
        {
            get
            {
                return _characterHolder;
            }
        }

        /// <summary>
        /// Touch area covering the character portrait.
        /// </summary>
        public ButtonNode CharacterTouchArea => _characterBtn;

        /// <summary>
        /// Invoked when user clicks close button
        /// </summary>
        public event Action HideClick;

        /// <summary>
        /// Node that displays the current snap counter value in the collect button.
        /// </summary>
        public BitmapTextNode CounterText => _counterText;

        /// <summary>
        /// Number of available snap booster tokens shown in the sprint button.
        /// </summary>
        public int BoostersCount
        {
            // Reads the Number shown by the carrot count text and casts it to int; the getter and
            // the setter both go straight to the text node, so there is no separate backing value.
            get => (int)_carrotCountTxt.TextRenderer.Number;
            set => _carrotCountTxt.TextRenderer.Number = value;
        }

        /// <summary>
        /// Only passes the root node on; all node fields stay null until InitializeComponents runs.
        /// </summary>
        public SnapsSidePanelUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // The base initialization runs first, and the close button must already be resolved by
            // InitializeComponents when the handler below is attached.
            base.OnInitialize();

            // The null-conditional call means clicking close with no HideClick subscriber does
            // nothing rather than throwing.
            _closePanelBtn.Clicked += () => HideClick?.Invoke();
        }

        /// <summary>
        /// Called repeatedly with the remaining chase time; sends the tick sound event on every
        /// call once 10 seconds or less remain, so the sound repeats as often as the caller
        /// updates.
        /// </summary>
        public void UpdateChaseTimer(TimeSpan timeLeft)
        {
            if (timeLeft.TotalSeconds <= ChaseTimerTickSoundFromSeconds)
            {
                SoundStates_TimerTick();
            }

            // Hours come from TotalHours rather than Hours, so a span of 1 day 2 h 5 m 3 s shows
            // 26 : 05 : 03 instead of wrapping to 02; single digits get a leading zero through the
            // "0#" format.
            _chaseHours.TextRenderer.Text = Math.Floor(timeLeft.TotalHours).ToString("0#");
            _chaseMinutes.TextRenderer.Text = timeLeft.Minutes.ToString("0#");
            _chaseSeconds.TextRenderer.Text = timeLeft.Seconds.ToString("0#");
        }

        /// <summary>
        /// Updates the distance text and plays the distance intro; a distance of 0 hides the bar
        /// instead. The number is written before any check, so it changes even when the intro is
        /// skipped.
        /// </summary>
        public void SetDistance(int distance, bool isSpecial = false)
        {
            _distance.TextRenderer.Number = distance;

            // Zero means nothing to show: the outro is requested and no sound or intro follows.
            if (distance == 0)
            {
                HideDistance();

                return;
            }

            // When the intro is already active the call only refreshes the number, so
            // SetDistance(5, true) in that state updates the text to 5 but does not play the
            // special milestone sound again.
            if (_distanceStates.GetActiveStateId() == States.Intro)
            {
                return;
            }

            if (isSpecial)
            {
                // The special milestone sound is sent before the intro, both without waiting.
                SoundStates_SpecialMilestoneAppears();
            }

            DistanceStates_Intro();
        }

        /// <summary>
        /// Guarded so that repeated calls, such as SetDistance(0) on every update, do not restart
        /// the outro.
        /// </summary>
        public void HideDistance()
        {
            if (_distanceStates.GetActiveStateId() == States.Outro)
            {
                return;
            }

            DistanceStates_Outro();
        }

        /// <summary>
        /// Synchronous variant that shows or hides the speedometer without transition or glow. With
        /// show set, the indication state is chosen first and the container intro second; a speed
        /// of None sets no indication state but still plays the intro.
        /// </summary>
        public void ShowSpeedIndicator(bool show, CharacterSpeed speed = CharacterSpeed.Speed1)
        {
            if (show)
            {
                if (speed == CharacterSpeed.Speed1)
                {
                    SpeedIndicationStates_Speedometer1();
                }
                else if (speed == CharacterSpeed.Speed2)
                {
                    SpeedIndicationStates_Speedometer2();
                }
                else if (speed == CharacterSpeed.Speed3)
                {
                    SpeedIndicationStates_Speedometer3();
                }

                SpeedometerStates_Intro();
            }
            else
            {
                SpeedometerStates_Outro();
            }
        }

        /// <summary>
        /// Shows the speed indicator for a speed change and hides it after 2.5 seconds unless a
        /// newer call has arrived. Example: current Speed1, call with Speed3 plays
        /// speedometer1_to_3, then sets speedometer3 and speedometer3Glow, waits, and sends the
        /// outro if no other call incremented the counter meanwhile.
        /// </summary>
        public async Task SetSpeedIndicatorAsync(CharacterSpeed speed, CancellationToken token)
        {
            // Captured before any await, so a later call that increments the counter while this
            // one is waiting makes the check at the end fail and leaves hiding to that later call.
            int speedIndicatorRequestId = ++_speedIndicatorLastRequestId;

            // No transition when there is no previous speed or the speed has not changed; the glow
            // for the requested speed is still played below.
            if (_curentIndicatorSpeed != CharacterSpeed.None && speed != _curentIndicatorSpeed)
            {
                if (_curentIndicatorSpeed == CharacterSpeed.Speed1)
                {
                    if (speed == CharacterSpeed.Speed2)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer1To2,
                            _speedIndicatorLastRequestId, token);
                    }
                    else if (speed == CharacterSpeed.Speed3)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer1To3,
                            _speedIndicatorLastRequestId, token);
                    }
                }
                else if (_curentIndicatorSpeed == CharacterSpeed.Speed2)
                {
                    if (speed == CharacterSpeed.Speed1)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer2To1,
                            _speedIndicatorLastRequestId, token);
                    }
                    else if (speed == CharacterSpeed.Speed3)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer2To3,
                            _speedIndicatorLastRequestId, token);
                    }
                }
                else if (_curentIndicatorSpeed == CharacterSpeed.Speed3)
                {
                    if (speed == CharacterSpeed.Speed1)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer3To1,
                            _speedIndicatorLastRequestId, token);
                    }
                    else if (speed == CharacterSpeed.Speed2)
                    {
                        await SetSpeedIndicatorInternalAsync(States.Speedometer3To2,
                            _speedIndicatorLastRequestId, token);
                    }
                }
            }

            // Stored before the glow is awaited, so an overlapping call already sees the new speed
            // and picks its transition from it.
            _curentIndicatorSpeed = speed;

            // The static indication state is sent first and the matching glow is then posted and
            // awaited; a speed of None matches no branch and goes straight to the delay.
            if (speed == CharacterSpeed.Speed1)
            {
                SpeedIndicationStates_Speedometer1();
                await SetSpeedIndicatorInternalAsync(States.SpeedometerGlow1,
                    _speedIndicatorLastRequestId, token);
            }
            else if (speed == CharacterSpeed.Speed2)
            {
                SpeedIndicationStates_Speedometer2();
                await SetSpeedIndicatorInternalAsync(States.SpeedometerGlow2,
                    _speedIndicatorLastRequestId, token);
            }
            else if (speed == CharacterSpeed.Speed3)
            {
                SpeedIndicationStates_Speedometer3();
                await SetSpeedIndicatorInternalAsync(States.SpeedometerGlow3,
                    _speedIndicatorLastRequestId, token);
            }

            // Cancelling the token makes Task.Delay throw, so a cancelled call never reaches the
            // outro below.
            await Task.Delay(SpeedIndicatorDelayMs, token);

            // Only the most recent request hides the speedometer; an older one finishes silently,
            // leaving the indicator shown for the newer speed.
            if (speedIndicatorRequestId == _speedIndicatorLastRequestId)
            {
                SpeedometerStates_Outro();
            }
        }

        /// <summary>
        /// Makes sure the speedometer container is in its intro before posting the indication
        /// state, so a transition or glow is never posted while the speedometer is hidden or
        /// leaving.
        /// </summary>
        private async Task SetSpeedIndicatorInternalAsync(string state, int speedIndicatorRequestId,
            CancellationToken token)
        {
            if (_speedometerStates.GetActiveStateId() != States.Intro)
            {
                // Posted and awaited with the token, unlike the SendEvent helpers, so the
                // indication state below is only posted after this task completes.
                await _speedometerStates.PostStateMachineEventAsync(States.Intro, token)
                    .WithCancellation(token);
            }

            await _speedIndicationStates.PostStateMachineEventAsync(state, token)
                .WithCancellation(token);
        }
        /// <summary>
        /// Switches the panel background between normal and blurred. Returns true only when an
        /// event was actually sent; asking for the state that is already active sends nothing and
        /// returns false.
        /// </summary>
        public bool SetBlurState(bool enabled)
        {
            if (enabled)
            {
                if (_panelBackgroundStates.GetActiveStateId() != States.Blur)
                {
                    PanelBackgroundStates_Blur();

                    return true;
                }
            }
            else
            {
                if (_panelBackgroundStates.GetActiveStateId() != States.Normal)
                {
                    PanelBackgroundStates_Normal();

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Turns the special chase display on or off. Enabling sets the sprint button to its
        /// special look, awaits the chase show state and only then sends the footprints sound;
        /// disabling clears the chase display and restores the regular sprint button without
        /// awaiting anything.
        /// </summary>
        public async Task SetSpecialChaseStateAsync(bool enabled, CancellationToken token)
        {
            if (enabled)
            {
                // Intro state of chase footprints starts automatically when chase is turned on.
                // No need to play chase show animation state when chase is turned off.
                SprintBtnStates_Special();

                await _chaseStates.PostStateMachineEventAsync(States.Show, token)
                    .WithCancellation(token);
                // Sent only after the show state task completes, and never if the token is
                // cancelled first.
                SoundStates_FootprintsAppear();
            }
            else
            {
                // Empty is sent directly, with no hide animation, before the sprint button goes
                // back to regular.
                ChaseStates_Empty();
                SprintBtnStates_Regular();
            }
        }

        /// <summary>
        /// Returns the posted task instead of awaiting it here, so the caller decides whether to
        /// wait for the milestone sound state.
        /// </summary>
        public Task SpecialMilestoneReachedSoundAsync(CancellationToken token)
        {
            return _soundStates.PostStateMachineEventAsync(States.SpecialMilestoneReached, token)
                .WithCancellation(token);
        }

        /// <summary>
        /// Both the Disabled flag and the visual state are set, since the flag alone does not
        /// change the button's look and the state alone does not block clicks.
        /// </summary>
        public void SetAlbumButtonState(bool enabled)
        {
            _albumBtn.Disabled = !enabled;

            if (enabled)
            {
                AlbumBtn_Up();
            }
            else
            {
                AlbumBtn_Disabled();
            }
        }

        public void SetSprintButtonState(bool enabled)
        {
            // Only the Disabled flag changes here; no visual state event is sent for the sprint
            // button.
            _sprintBtn.Disabled = !enabled;
        }

        /// <summary>
        /// Chooses the label from the count: 1 gives "with a Carrot", 3 gives "for 3 Carrots", and
        /// any other value including 0 uses the plural form.
        /// </summary>
        public void SetSprintBoostersNeeded(int boostersCount)
        {
            _carrotsAmount.TextRenderer.Text = boostersCount ==1 ? "with a Carrot" :
                $"for {boostersCount} Carrots";
        }

        /// <summary>
        /// Sends Show to the flash sales node; nothing in this method returns it to Empty, which
        /// only FlashSalesStates_Empty does.
        /// </summary>
        public void ShowPaymentPageUnavailableTooltip()
        {
            FlashSalesStates_Show();
        }

        /// <summary>
        /// Adds no teardown of its own beyond the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region State methods

        // PID(_closeButtonAnimation)
        // Path: snapsPanel > closeButtonAnimation
        public void CloseButtonAnimation_Default()
        {
            // Each helper in this region sends its event through SendEvent without awaiting,
            // unlike the Post...Async calls used by the async methods above.
            _closeButtonAnimation.StateMachine.SendEvent(States.Default);
        }

        public void CloseButtonAnimation_Show()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Show);
        }

        public void CloseButtonAnimation_Static()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Static);
        }

        public void CloseButtonAnimation_Hide()
        {
            _closeButtonAnimation.StateMachine.SendEvent(States.Hide);
        }

        // PID(_closePanelBtn)
        // Path: snapsPanel > closeButtonAnimation > closePanelBtn
        public void ClosePanelBtn_Up()
        {
            // Sends the Up and Dis states to the close panel button, which is found inside
            // closeButtonAnimation.
            _closePanelBtn.StateMachine.SendEvent(States.Up);
        }

        public void ClosePanelBtn_Dis()
        {
            _closePanelBtn.StateMachine.SendEvent(States.Dis);
        }

        // PID(_claimFx)
        // Path: snapsPanel > closeButtonAnimation > claimFx
        public void ClaimFx_Empty()
        {
            _claimFx.StateMachine.SendEvent(States.Empty);
        }

        public void ClaimFx_Animation()
        {
            _claimFx.StateMachine.SendEvent(States.Animation);
        }

        // PID(_counter)
        // Path: snapsPanel > closeButtonAnimation > counter
        public void Counter_WithoutCounter()
        {
            // The counter helpers cover appearing, staying, adding and disappearing; CounterText
            // is the node whose value changes while these states play.
            _counter.StateMachine.SendEvent(States.WithoutCounter);
        }

        public void Counter_Appear()
        {
            _counter.StateMachine.SendEvent(States.Appear);
        }

        public void Counter_StaticCounter()
        {
            _counter.StateMachine.SendEvent(States.StaticCounter);
        }

        public void Counter_Adding()
        {
            _counter.StateMachine.SendEvent(States.Adding);
        }

        public void Counter_Disappear()
        {
            _counter.StateMachine.SendEvent(States.Disappear);
        }

        // PID(_panelBackgroundStates)
        // Path: snapsPanel > panelBackgroundStates
        public void PanelBackgroundStates_Normal()
        {
            _panelBackgroundStates.StateMachine.SendEvent(States.Normal);
        }

        public void PanelBackgroundStates_Blur()
        {
            _panelBackgroundStates.StateMachine.SendEvent(States.Blur);
        }

        // PID(_distanceStates)
        // Path: snapsPanel > distanceStates
        public void DistanceStates_Empty()
        {
            // DistanceStates_Empty is not used by SetDistance or HideDistance, which move only
            // between Intro and Outro.
            _distanceStates.StateMachine.SendEvent(States.Empty);
        }

        public void DistanceStates_Intro()
        {
            _distanceStates.StateMachine.SendEvent(States.Intro);
        }

        public void DistanceStates_Outro()
        {
            _distanceStates.StateMachine.SendEvent(States.Outro);
        }

        // PID(_characterBtn)
        // Path: snapsPanel > characterBtn
        public void CharacterBtn_Up()
        {
            _characterBtn.StateMachine.SendEvent(States.Up);
        }

        // PID(_speedometerStates)
        // Path: snapsPanel > speedometerStates
        public void SpeedometerStates_Empty()
        {
            // Empty is the speedometer container's third state; the speed methods above use only
            // Intro and Outro.
            _speedometerStates.StateMachine.SendEvent(States.Empty);
        }

        public void SpeedometerStates_Intro()
        {
            _speedometerStates.StateMachine.SendEvent(States.Intro);
        }

        public void SpeedometerStates_Outro()
        {
            _speedometerStates.StateMachine.SendEvent(States.Outro);
        }

        // PID(_speedIndicationStates)
        // Path: snapsPanel > speedometerStates > speedIndicationStates
        public void SpeedIndicationStates_Speedometer1()
        {
            // These three static states are also sent by ShowSpeedIndicator and
            // SetSpeedIndicatorAsync before the container intro or the glow.
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer1);
        }

        public void SpeedIndicationStates_Speedometer2()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer2);
        }

        public void SpeedIndicationStates_Speedometer3()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer3);
        }

        public void SpeedIndicationStates_SpeedometerGlow1()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.SpeedometerGlow1);
        }

        public void SpeedIndicationStates_SpeedometerGlow2()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.SpeedometerGlow2);
        }

        public void SpeedIndicationStates_SpeedometerGlow3()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.SpeedometerGlow3);
        }

        /// <summary>
        /// The transition helpers send the same events that SetSpeedIndicatorAsync posts and
        /// awaits, but without the container intro check.
        /// </summary>
        public void SpeedIndicationStates_Speedometer1To2()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer1To2);
        }

        public void SpeedIndicationStates_Speedometer2To3()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer2To3);
        }

        public void SpeedIndicationStates_Speedometer3To2()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer3To2);
        }

        public void SpeedIndicationStates_Speedometer2To1()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer2To1);
        }

        public void SpeedIndicationStates_Speedometer3To1()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer3To1);
        }

        public void SpeedIndicationStates_Speedometer1To3()
        {
            _speedIndicationStates.StateMachine.SendEvent(States.Speedometer1To3);
        }

        // PID(_soundStates)
        // Path: snapsPanel > soundStates
        public void SoundStates_Empty()
        {
            _soundStates.StateMachine.SendEvent(States.Empty);
        }

        public void SoundStates_TimerTick()
        {
            // Sent by UpdateChaseTimer on each update in the last 10 seconds.
            _soundStates.StateMachine.SendEvent(States.TimerTick);
        }

        public void SoundStates_SpecialMilestoneAppears()
        {
            _soundStates.StateMachine.SendEvent(States.SpecialMilestoneAppears);
        }

        public void SoundStates_SpecialMilestoneReached()
        {
            // Same event as SpecialMilestoneReachedSoundAsync, but sent without a task to wait on.
            _soundStates.StateMachine.SendEvent(States.SpecialMilestoneReached);
        }

        public void SoundStates_FootprintsAppear()
        {
            _soundStates.StateMachine.SendEvent(States.FootprintsAppear);
        }

        // PID(_albumBtn)
        // Path: snapsPanel > albumBtn
        public void AlbumBtn_Up()
        {
            _albumBtn.StateMachine.SendEvent(States.Up);
        }

        public void AlbumBtn_Disabled()
        {
            // SetAlbumButtonState sends this together with setting the Disabled flag; calling it
            // alone changes only the look.
            _albumBtn.StateMachine.SendEvent(States.Disabled);
        }

        // PID(_infoBtn)
        // Path: snapsPanel > infoBtn
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        // PID(_chaseStates)
        // Path: snapsPanel > chaseStates
        public void ChaseStates_Empty()
        {
            // Also sent when special chase is turned off, before the sprint button returns to
            // regular.
            _chaseStates.StateMachine.SendEvent(States.Empty);
        }

        public void ChaseStates_Show()
        {
            _chaseStates.StateMachine.SendEvent(States.Show);
        }

        // PID(_sprintBtn)
        // Path: snapsPanel > sprintBtn
        public void SprintBtn_Up()
        {
            _sprintBtn.StateMachine.SendEvent(States.Up);
        }

        public void SprintBtn_Disabled()
        {
            // The sprint button has its own Up and Disabled states, separate from the Regular and
            // Special states of sprintBtnStates inside it.
            _sprintBtn.StateMachine.SendEvent(States.Disabled);
        }

        // PID(_sprintBtnStates)
        // Path: snapsPanel > sprintBtn > sprintBtnStates
        public void SprintBtnStates_Regular()
        {
            // Regular and Special are sent by SetSpecialChaseStateAsync when the chase is turned
            // off and on.
            _sprintBtnStates.StateMachine.SendEvent(States.Regular);
        }

        public void SprintBtnStates_Special()
        {
            _sprintBtnStates.StateMachine.SendEvent(States.Special);
        }

        // PID(_flashSalesStates)
        // Path: snapsPanel > flashSalesStates
        public void FlashSalesStates_Empty()
        {
            // The only way in the shown code to clear the tooltip started by
            // ShowPaymentPageUnavailableTooltip.
            _flashSalesStates.StateMachine.SendEvent(States.Empty);
        }

        public void FlashSalesStates_Show()
        {
            _flashSalesStates.StateMachine.SendEvent(States.Show);
        }

        #endregion

        #region INodes initialization

        /// <summary>
        /// Resolves every node by id. Top-level nodes are searched on the scene object, nested ones
        /// on their already-found parent, so a parent lookup must come before its children's.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeButtonAnimation = _sceneObject.FindById<ControlNode>("closeButtonAnimation");
            _panelBackgroundStates = _sceneObject.FindById<ControlNode>("panelBackgroundStates");
            _footprintsHolder = _sceneObject.FindById<ControlNode>("footprintsHolder");
            _smallPrizeHolder = _sceneObject.FindById<ControlNode>("smallPrizeHolder");
            _pickingSignHolder = _sceneObject.FindById<ControlNode>("pickingSignHolder");
            _distanceStates = _sceneObject.FindById<ControlNode>("distanceStates");
            _characterHolder = _sceneObject.FindById<ControlNode>("characterHolder");
            _characterBtn = _sceneObject.FindById<ButtonNode>("characterBtn");
            _speedometerStates = _sceneObject.FindById<ControlNode>("speedometerStates");
            _soundStates = _sceneObject.FindById<ControlNode>("soundStates");
            _albumBtn = _sceneObject.FindById<ButtonNode>("albumBtn");
            _infoBtn = _sceneObject.FindById<ButtonNode>("infoBtn");
            _chaseStates = _sceneObject.FindById<ControlNode>("chaseStates");
            _sprintBtn = _sceneObject.FindById<ButtonNode>("sprintBtn");
            _flashSalesStates = _sceneObject.FindById<ControlNode>("flashSalesStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            // These three lookups search inside closeButtonAnimation, which has to be assigned
            // first.
            _closePanelBtn = _closeButtonAnimation.FindById<ButtonNode>("closePanelBtn");
            _claimFx = _closeButtonAnimation.FindById<ControlNode>("claimFx");
            _counter = _closeButtonAnimation.FindById<ControlNode>("counter");
            _backgroundHolder = _panelBackgroundStates.FindById<ContainerNode>("backgroundHolder");
            _blurredBackgroundHolder = _panelBackgroundStates.FindById<ContainerNode>("blurredBackgroundHolder");
            _frame = _distanceStates.FindById<ContainerNode>("frame");
            _photo = _distanceStates.FindById<ContainerNode>("photo");
            _previewHolder = _distanceStates.FindById<LinearLayoutGroupNode>("previewHolder");
            _distance = _distanceStates.FindById<BitmapTextNode>("distance");
            // speedIndicationStates lives inside speedometerStates, so posting to it while the
            // container is hidden is why SetSpeedIndicatorInternalAsync checks the container intro
            // first.
            _speedIndicationStates = _speedometerStates.FindById<ControlNode>("speedIndicationStates");
            _chaseSeconds = _chaseStates.FindById<MultilineBitmapTextNode>("chaseSeconds");
            _chaseMinutes = _chaseStates.FindById<MultilineBitmapTextNode>("chaseMinutes");
            _chaseHours = _chaseStates.FindById<MultilineBitmapTextNode>("chaseHours");
            _sprintBtnStates = _sprintBtn.FindById<ControlNode>("sprintBtnStates");
            _cta = _sprintBtn.FindById<SpriteNode>("cta");
            _carrotCountTxt = _sprintBtn.FindById<BitmapTextNode>("carrotCountTxt");
            // Third level of nesting: claimFx and counter must already be resolved from
            // closeButtonAnimation.
            _flying_into = _claimFx.FindById<RenderStatesNode>("flying_into");
            _counterText = _counter.FindById<BitmapTextNode>("counterText");
            _bttn_sprint = _sprintBtnStates.FindById<ContainerNode>("bttn_sprint");
            // Deepest lookup, four levels down: sprintBtn, then sprintBtnStates, then bttn_sprint,
            // then carrotsAmount.
            _carrotsAmount = _bttn_sprint.FindById<BitmapTextNode>("carrotsAmount");

            // Called after every field is assigned, so the base class runs its own component setup
            // only once all the nodes have been resolved.
            base.InitializeComponents();
        }

        #endregion
    }
}
