/*
 * Drives a key progress indicator made of a key counter, a character, an activate button and a
 * timed info bubble. The view depends on whether the current bet is at or above a denomination bet
 * value read from the start response. The component listens to bet, bonus, free-spin, popup,
 * deceleration and respin events and passes the resulting changes to
 * Slot237KeyProgressionIndicatorUi, which finds scene nodes by id and posts state-machine events
 * to them. Two countdown timers hide the bubble and trigger idle animations. Run counts spins made
 * below the denomination to show a bubble once. Initialize must run before any handler, since it
 * creates the UI and the timers.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Events.SoundEvents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot211.Animations;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using JetBrains.Annotations;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Animations;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using static Monosyne.GameTimer;
using TelmeRia.Slot.SlotCommon.Slot237;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Touch = Monosyne.Input.Touch;

namespace TelmeRia.Slot.Slot.Slot237.KeyIndicator
{
    internal class Slot237KeyProgressionIndicatorComponent : 
        ListenerSlotComponent, IRunnerComponent,
        Slots.Common.IListener<BetChanged>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.OnBonus>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.ProgressiveBonusCompleted>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.ProgressiveBonusFinished>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.BonusCanceled>,
        Slots.Common.IListener<StartFreeSpinsClose>,
        Slots.Common.IListener<TelmeRia.Core.EventArgs.FreeSpins.Recovery>,
        Slots.Common.IListener<TelmeRia.Core.EventArgs.FreeSpins.End>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsOpened>,
        Slots.Common.IListener<TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsClosed>,
        Slots.Common.IListener<Decelerate>,
        Slots.Common.IListener<TelmeRia.Slot.Events.RespinEvents.Start>,
        Slots.Common.IListener<TelmeRia.Slot.Events.RespinEvents.End>
    {
        #region References

        private readonly ISlot237KeyIndicatorConfig _keyIndicatorConfig;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        #endregion

        #region Members

        /// <summary>
        /// Bet id taken from the last entry of the start response's denomination feature; the
        /// activate button switches the bet to it.
        /// </summary>
        private int _denominationBetId;
        /// <summary>
        /// Bet value of that id; IsFirstDenomination is true when the current bet is at or above
        /// it.
        /// </summary>
        private double _denominationBet;
        /// <summary>
        /// Last recorded result of IsFirstDenomination, compared in the BetChanged handler so the
        /// view switches only when the bet crosses the threshold.
        /// </summary>
        private bool _isFirstDenomination;

        /// <summary>
        /// Counts Run calls made below the denomination outside free spins; the bubble appears when
        /// this equals SpinCountToShowBubble.
        /// </summary>
        private int _spinCounter;

        /// <summary>
        /// _isBubbleVisible means the bubble is fully shown, and _isBubbleShowing means a show or
        /// hide animation is running; together they keep show and hide calls from overlapping.
        /// </summary>
        private bool _isBubbleVisible;
        private bool _isBubbleShowing;
        /// <summary>
        /// Keeps the spin-count bubble from appearing more than once.
        /// </summary>
        private bool _isBubbleShownAfterSpins;

        /// <summary>
        /// Idle-animation timer, given a new random interval on every elapse.
        /// </summary>
        private GameTimer _keyIdleTimer;
        /// <summary>
        /// Hides the bubble once the interval passed to StartBubbleHideTimer runs out.
        /// </summary>
        private GameTimer _bubbleHideTimer;

        private Slot237KeyProgressionIndicatorUi _keyProgressionIndicatorUi;

        #endregion

        #region Constructor

        public Slot237KeyProgressionIndicatorComponent(
            [NotNull] ISlot237KeyIndicatorConfig keyIndicatorConfig,
            [NotNull] IGameStateMachine<SpinResponse> stateMachine)
        {
            _keyIndicatorConfig = keyIndicatorConfig;
            _stateMachine = stateMachine;
        }

        #endregion

        #region Overrides

        public override void Initialize()
        {
            base.Initialize();

            // Enumerable.Last throws if the denomination feature list is empty.
            _denominationBetId = StartGameResponse.GetDenominationFeature().Last();
            _denominationBet = MachineEnvironment.BetManager.GetBetValue(_denominationBetId);

            _keyProgressionIndicatorUi = new Slot237KeyProgressionIndicatorUi(MachineEnvironment.SlotScene);
            _keyProgressionIndicatorUi.ActivateClicked += OnActivateClicked;
            _keyProgressionIndicatorUi.BubbleCloseClicked += OnBubbleCloseClicked;

            // Both timers are created and then stopped at once, so neither fires until it is
            // explicitly started.
            _bubbleHideTimer = new GameTimer(
                _keyIndicatorConfig.BubbleHideTime,
                MachineEnvironment.Game.FramePulse,
                TimerMode.Countdown);
            _bubbleHideTimer.Elapsed += OnBubbleHideTimer;
            _bubbleHideTimer.Stop();

            // Built with IdleMaxInterval, but StartIdleTimer replaces that with a random interval
            // on every start.
            _keyIdleTimer = new GameTimer(
                _keyIndicatorConfig.IdleMaxInterval,
                MachineEnvironment.Game.FramePulse,
                TimerMode.Countdown);
            _keyIdleTimer.Elapsed += OnIdleTimer;
            _keyIdleTimer.Stop();

            // Any touch release anywhere hides a visible bubble; this handler is detached in
            // Dispose.
            MachineEnvironment.Game.Platform.TouchPanel.Up +=
                OnTouchPanelUp;

            // These calls need the UI created above: the counter text, the initial view and the
            // start bubble all go through it.
            SetKeysCounter(StartGameResponse);
            InitKeysIndicator();
            ShowBubbleOnStart();
        }

        #endregion

        #region Event Handlers

        public void Handle(BetChanged message)
        {
            // XOR is true only when the bet crossed the threshold in either direction. With a
            // threshold of 5, going from 2 to 3 does nothing, while going from 3 to 5 switches to
            // the key-counter view.
            if (_isFirstDenomination ^ IsFirstDenomination())
            {
                UpdateKeysIndicator();
            }
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.OnBonus message)
        {
            LockActivateButton();
        }

        /// <summary>
        /// The optional event argument lets this method also serve as an event callback; the
        /// argument is not used.
        /// </summary>
        protected void LockActivateButton(Monosyne.Events.Event e = null)
        {
            _keyProgressionIndicatorUi.LockActivateButton();
        }

        protected void UnlockActivateButton()
        {
            // The button stays locked while the current response still has a bonus, free spins or
            // respins.
            if (CurrentResponse.IsBonus == false &&
                CurrentResponse.FreeSpins.Count == 0 &&
                CurrentResponse.ReSpinCount == 0)
            {
                _keyProgressionIndicatorUi.UnlockActivateButton();
            }
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.ProgressiveBonusCompleted message)
        {
            // Converts the bonus's new start-game message to the client type and stores it as the
            // current start response, and the key counter is then refreshed from its spin
            // response.
            var startGameResponse = MachineEnvironment.ResponseConverter
                .Convert<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(message.StartGame);

            MachineEnvironment.ResponseWrapper.REStartGameResponse = startGameResponse;

            SetKeysCounter(startGameResponse.SpinResponse);

            // keep on oroginal response
            CurrentResponse.IsBonus = false;

            // Clearing IsBonus first lets UnlockActivateButton pass its bonus check.
            UnlockActivateButton();
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.ProgressiveBonusFinished message)
        {
            // No bubble is shown when another bonus follows.
            if (message.StartGame.HasBonus)
            {
                return;
            }

            if (IsFirstDenomination())
            {
                var progressiveState = message.StartGame.SpinResponse.GetProgressiveState(_keyIndicatorConfig.KeyProgressiveId);

                // The current progress picks the text: a value in FirstKeyProgressionCount shows
                // txt2 or txt3 at random, a value in SecondKeyProgressionCount shows txt1, and any
                // other value shows nothing. If a value is in both lists, the first list wins.
                if (_keyIndicatorConfig.FirstKeyProgressionCount.Contains(progressiveState.currentProgress))
                {
                    ShowBubble(IsRandomChance50() ? "txt2" : "txt3", _keyIndicatorConfig.BubbleHideTime);
                }
                else if (_keyIndicatorConfig.SecondKeyProgressionCount.Contains(progressiveState.currentProgress))
                {
                    ShowBubble("txt1", _keyIndicatorConfig.BubbleHideTime);
                }
            }
            else
            {
                // Below the denomination, txt4 is shown whatever the progress.
                ShowBubble("txt4", _keyIndicatorConfig.BubbleHideTime);
            }
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.BonusCanceled message)
        {
            // Restores the counter from the stored start response rather than from the canceled
            // bonus.
            SetKeysCounter(StartGameResponse);
        }

        public void Handle(StartFreeSpinsClose message)
        {
            // The button is hidden for free spins only below the denomination, and the End handler
            // shows it again under the same condition.
            if (IsFirstDenomination() == false)
            {
                _keyProgressionIndicatorUi.HideActivateButton();
            }
        }

        public void Handle(TelmeRia.Core.EventArgs.FreeSpins.Recovery e)
        {
            // Recovered free spins hide the button the same way a fresh free-spin start does.
            if (IsFirstDenomination() == false)
            {
                _keyProgressionIndicatorUi.HideActivateButton();
            }
        }

        public void Handle(TelmeRia.Core.EventArgs.FreeSpins.End e)
        {
            if (IsFirstDenomination() == false)
            {
                _keyProgressionIndicatorUi.ShowActivateButton();
            }
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsOpened message)
        {
            LockActivateButton();
        }

        public void Handle(TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsClosed message)
        {
            UnlockActivateButton();
        }

        public void Handle(Decelerate message)
        {
            // When the reels decelerate, the button is re-enabled if the response has no bonus,
            // free spins or respins.
            UnlockActivateButton();
        }

        public void Handle(TelmeRia.Slot.Events.RespinEvents.Start message)
        {
            // The tooltip and the bubble are both hidden for the whole respin and shown again when
            // it ends.
            _keyProgressionIndicatorUi.HideTooltip();
        }

        public void Handle(TelmeRia.Slot.Events.RespinEvents.End message)
        {
            _keyProgressionIndicatorUi.ShowTooltip();
        }

        #endregion

        #region UI Callbacks

        private void OnActivateClicked()
        {
            // Bet switching is ignored during free spins.
            if (MachineEnvironment.SlotState.IsFreespins)
            {
                return;
            }

            // SetBet broadcasts BetChanged, so listeners of that message refresh for the new bet.
            SetBet(_denominationBetId);
            HideBubble();
        }

        private void OnBubbleCloseClicked()
        {
            HideBubble();
        }

        private void OnBubbleHideTimer()
        {
            HideBubble();
        }

        private void OnIdleTimer()
        {
            // Rescheduled first so the idle loop keeps going even when this tick plays nothing.
            StartIdleTimer();

            // No idle animation plays while a bubble is visible or animating, or during free
            // spins.
            if (_isBubbleShowing || _isBubbleVisible)
            {
                return;
            }

            if (MachineEnvironment.SlotState.IsFreespins)
            {
                return;
            }

            if (IsFirstDenomination())
            {
                _keyProgressionIndicatorUi.StartKeyCounterIdle();
            }
            else
            {
                _keyProgressionIndicatorUi.StartCharacterIdle();
            }
        }

        #endregion

        #region Event Callbacks

        protected void OnTouchPanelUp(Touch touch, Touch touch1)
        {
            HideBubble();
        }

        #endregion

        #region Utils

        private bool IsRandomChance50()
        {
            return RandomUtils.Next(2) == 0;
        }

        private void StartBubbleHideTimer(float interval)
        {
            // Reset before Start, so each bubble gets the full interval passed in rather than what
            // was left from the previous one.
            _bubbleHideTimer.ResetTo(interval);
            _bubbleHideTimer.Start();
        }

        private void StopBubbleHideTimer()
        {
            _bubbleHideTimer.Stop();
        }

        private void StartIdleTimer()
        {
            _keyIdleTimer.Start();
            // Started, then reset to a random interval drawn from IdleMinInterval and
            // IdleMaxInterval, so the gaps between idle animations vary.
            _keyIdleTimer.ResetTo(RandomUtils.Next(_keyIndicatorConfig.IdleMinInterval, _keyIndicatorConfig.IdleMaxInterval));
        }

        private void StopBubbleIdleTimer()
        {
            _keyIdleTimer.Stop();
        }

        private void SetBet(int betId)
        {
            // Sets the bet through the bet manager, then sends BetChanged with the new values and
            // the ClientUi source.
            MachineEnvironment.BetManager.SetFeatureId(betId);
            MachineEnvironment.EventAggregator.SendMessage(new BetChanged(
                MachineEnvironment.BetManager.FeatureValue,
                MachineEnvironment.BetManager.TotalFeatureValue,
                TelmeRia.Shared.Managers.BetUpdateSource.ClientUi, false));
        }

        private bool IsFirstDenomination()
        {
            // True at or above the denomination value: with a denomination of 5, a bet of 5 is
            // true and 4.9 is false.
            return MachineEnvironment.BetManager.FeatureValue >= _denominationBet;
        }

        private void SetKeysCounter(SpinResponse response)
        {
            // Shown as current/size text; 3 of 10 keys becomes 3/10.
            var progressiveState = response.GetProgressiveState(_keyIndicatorConfig.KeyProgressiveId);
            _keyProgressionIndicatorUi.SetKeysCounterProgress(progressiveState.currentProgress, progressiveState.progressiveSize);
        }
        #endregion

        #region Keys Indicator core

        private void InitKeysIndicator()
        {
            // Caches the mode so that later BetChanged handling can detect a crossing.
            _isFirstDenomination = IsFirstDenomination();
            _keyProgressionIndicatorUi.InitKeysIndicator(_isFirstDenomination);
            StartIdleTimer();
        }

        private async void ShowBubble(string state, float timeToHide)
        {
            // While a bubble is up or animating, a new request is dropped rather than replacing
            // the current text.
            if (_isBubbleVisible || _isBubbleShowing)
            {
                return;
            }

            // At or above the denomination, the character replaces the key counter and the button
            // is hidden while the bubble shows.
            if (IsFirstDenomination())
            {
                _keyProgressionIndicatorUi.ShowCharacter();
                _keyProgressionIndicatorUi.HideActivateButton();
            }

            // This method is async void, so the flag is what makes concurrent ShowBubble or
            // HideBubble calls return early until the await finishes.
            _isBubbleShowing = true;
            await _keyProgressionIndicatorUi.ShowBubbleAsync(state);

            // The hide countdown starts only after the appear animation has finished.
            StartBubbleHideTimer(timeToHide);

            _isBubbleShowing = false;
            _isBubbleVisible = true;
        }

        private async void HideBubble()
        {
            // Only a fully shown bubble can be hidden; calls made during an animation are dropped.
            if (!_isBubbleVisible || _isBubbleShowing)
            {
                return;
            }

            if (IsFirstDenomination())
            {
                // Switches back to the key-counter view that ShowBubble replaced with the
                // character.
                _keyProgressionIndicatorUi.ShowKeyCounter();
            }

            _isBubbleShowing = true;
            await _keyProgressionIndicatorUi.HideBubbleAsync();

            // Stopping the timer here keeps a later elapse from triggering another hide.
            StopBubbleHideTimer();

            _isBubbleShowing = false;
            _isBubbleVisible = false;
        }

        /// Show info bubble on start when the key denomination is not set yet
        /// But free spins are excluded
        private void ShowBubbleOnStart()
        {
            if (IsFirstDenomination() == false && StartGameResponse.FreeSpins.Count == 0)
            {
                // Uses BubbleHideTimeOnStart instead of the usual BubbleHideTime.
                ShowBubble("txt0", _keyIndicatorConfig.BubbleHideTimeOnStart);
            }
        }

        private void UpdateKeysIndicator()
        {
            _isFirstDenomination = IsFirstDenomination();

            // ensure Activation button will be visible
            _keyProgressionIndicatorUi.SwitchTooltip(_isFirstDenomination);
            _keyProgressionIndicatorUi.ShowActivateButton();

            // Restarting the idle timer gives the new view a fresh random interval before its
            // first idle animation.
            StartIdleTimer();
        }

        #endregion

        /// <summary>
        /// Locks the button when the current response is a bonus. Below the denomination and
        /// outside free spins, it also counts spins toward the one-time bubble.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            if (CurrentResponse.IsBonus)
            {
                LockActivateButton();
            }

            if (IsFirstDenomination() || CurrentResponse.FreeSpins.Count > 0 )
            {
                return;
            }

            _spinCounter++;

            // The bubble appears exactly at the configured count: with 10, the tenth counted spin
            // shows txt0, and the flag then blocks any repeat.
            if (_isBubbleShownAfterSpins == false && _spinCounter == _keyIndicatorConfig.SpinCountToShowBubble)
            {
                ShowBubble("txt0", _keyIndicatorConfig.BubbleHideTime);
                _isBubbleShownAfterSpins = true;
            }
        }

        #region IDisposable

        public override void Dispose()
        {
            // Detaches the touch and timer handlers so no callback reaches a disposed UI; the null
            // checks cover disposal when Initialize never ran.
            MachineEnvironment.Game.Platform.TouchPanel.Up -= OnTouchPanelUp;
            if (_keyIdleTimer != null)
            {
                _keyIdleTimer.Elapsed -= OnIdleTimer;
                _keyIdleTimer.Stop();
            }
            if (_bubbleHideTimer != null)
            {
                _bubbleHideTimer.Elapsed -= OnBubbleHideTimer;
                _bubbleHideTimer.Stop();
            }
            _keyProgressionIndicatorUi?.Dispose();
            base.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// Wraps the tooltip and bubble scene nodes found by id. It changes visuals by posting
    /// state-machine events or by setting the Hidden and Disabled flags, and re-raises button
    /// clicks as ActivateClicked and BubbleCloseClicked.
    /// </summary>
    internal class Slot237KeyProgressionIndicatorUi : IDisposable
    {
        public event Action ActivateClicked;
        public event Action BubbleCloseClicked;

        #region References

        private ControlNode _keyTooltip;
        private ButtonNode _keyActivateButton;
        private AbstractTextRendererNode _keysCounter;

        private ControlNode _keyTooltipBubble;
        private ButtonNode _bubbleCloseButton;

        #endregion

        private const string KeyCounterShowName = "key_counter";
        private const string CharacterShowName = "character_show";

        #region Constructor

        public Slot237KeyProgressionIndicatorUi([NotNull] ContainerNode scene)
        {
            // The button and counter are looked up inside the tooltip node, and the close button
            // inside the bubble node.
            _keyTooltip = scene.FindById<ControlNode>("keys_tooltip");
            _keyActivateButton = _keyTooltip.FindById<ButtonNode>("key_tooltip_btn");
            _keysCounter = _keyTooltip.FindById<AbstractTextRendererNode>("key_counter_txt");

            _keyTooltipBubble = scene.FindById<ControlNode>("info_tooltip_buble");
            _bubbleCloseButton = _keyTooltipBubble.FindById<ButtonNode>("info_btn");

            _keyActivateButton.Clicked += OnActivateClicked;
            _bubbleCloseButton.Clicked += OnBubbleCloseClicked;
        }

        #endregion

        #region UI Callbacks

        private void OnActivateClicked()
        {
            ActivateClicked?.Invoke();
        }

        private void OnBubbleCloseClicked()
        {
            BubbleCloseClicked?.Invoke();
        }

        #endregion

        public void LockActivateButton()
        {
            _keyActivateButton.Disabled = true;
        }

        public void UnlockActivateButton()
        {
            _keyActivateButton.Disabled = false;
        }

        public void HideActivateButton()
        {
            _keyActivateButton.PostStateMachineEvent("up");
            _keyActivateButton.PostStateMachineEvent("hide");
        }

        public void ShowActivateButton()
        {
            _keyActivateButton.PostStateMachineEvent("up");
            _keyActivateButton.PostStateMachineEvent("show");
        }

        public void HideTooltip()
        {
            _keyTooltip.Hidden = true;
            _keyTooltipBubble.Hidden = true;
        }

        public void ShowTooltip()
        {
            _keyTooltip.Hidden = false;
            _keyTooltipBubble.Hidden = false;
        }

        public void StartKeyCounterIdle()
        {
            _keyTooltip.PostStateMachineEvent(KeyCounterShowName);
            _keyTooltip.PostStateMachineEvent("key_counter_idle");
        }

        public void StartCharacterIdle()
        {
            _keyTooltip.PostStateMachineEvent(CharacterShowName);
            _keyTooltip.PostStateMachineEvent("character_idle");
        }

        public void SetKeysCounterProgress(int current, int size)
        {
            _keysCounter.TextRenderer.Text = $"{current}/{size}";
        }

        public void InitKeysIndicator(bool isKeyCounter)
        {
            _keyTooltip.PostStateMachineEvent(isKeyCounter ? KeyCounterShowName : CharacterShowName);
        }

        public void ShowKeyCounter()
        {
            // Posts the events in the reverse order of ShowCharacter, so the last event names the
            // view to end on.
            _keyTooltip.PostStateMachineEvent(CharacterShowName);
            _keyTooltip.PostStateMachineEvent(KeyCounterShowName);
        }

        public void ShowCharacter()
        {
            _keyTooltip.PostStateMachineEvent(KeyCounterShowName);
            _keyTooltip.PostStateMachineEvent(CharacterShowName);
        }

        public Task ShowBubbleAsync(string state)
        {
            // Sets the text state on the info_txt child first, then returns the task of the
            // bubble's appear animation, which ShowBubble awaits.
            _keyTooltipBubble.FindById<AbstractNode>("info_txt").PostStateMachineEvent(state);
            return _keyTooltipBubble.PostStateMachineEventAsync("appear");
        }

        public Task HideBubbleAsync()
        {
            return _keyTooltipBubble.PostStateMachineEventAsync("hide");
        }

        public void SwitchTooltip(bool isKeyCounter)
        {
            // Uses transition events, unlike the show events InitKeysIndicator posts for the first
            // view.
            _keyTooltip.PostStateMachineEvent(isKeyCounter ? "transition_to_key_counter" : "transition_to_character");
        }


        public void Dispose()
        {
            // Removes the click handlers added in the constructor.
            _keyActivateButton.Clicked -= OnActivateClicked;
            _bubbleCloseButton.Clicked -= OnBubbleCloseClicked;
        }
    }
}
