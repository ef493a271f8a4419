/*
 * Shows and hides the fast-spin button as the game state machine moves into and out of feature
 * states, and shows it at start-up when a regular spin is being recovered. Subscribe looks up the
 * states by name and attaches handlers. Entering Bonus, Scatter, BeginFreeSpins or BeginRespins
 * (when present) hides the button, and leaving EndOfFreeSpins, EndOfRespins or Bonus shows it.
 * Both showing and hiding post an event to the holder's state machine and call the button
 * controller. InitializeAsync ends by sending the Initialized message, which the idling and
 * spin-logic listeners use to set up their timer and transition hooks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.StagesBase;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.FastSpin.Components
{
    public class DefaultFastSpinButtonVisibilityComponent : FastSpinButtonVisibilityComponentBase
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait after the stop and idle looks start, before the buttons
        /// are hidden.
        /// </summary>
        private const int IdleDelay = 400;

        private readonly IStageHolder _stageHolder;

        protected readonly IEventAggregator EventAggregator;
        private readonly FastSpinHighlightController _highlightController;
        private readonly IGameStateMachine _stateMachine;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly FastSpinButtonController _controller;

        /// <summary>
        /// Fetched by name from the condition provider; the fast-spin registrars register a
        /// condition under "IsRegularSpinsRecovery".
        /// </summary>
        protected readonly ICondition _isRegularSpinRecovery;

        /// <summary>
        /// Filled by InitializeStates during Subscribe; the two respin fields stay null when the
        /// machine has no such state.
        /// </summary>
        private BaseState _endOfFreeSpins;
        private BaseState _endOfReSpins;
        private BaseState _bonus;
        private BaseState _scatter;
        private BaseState _beginFreeSpins;
        private BaseState _beginReSpins;

        public DefaultFastSpinButtonVisibilityComponent(
            string holderName,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            IGameStateMachine stateMachine,
            FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider
        ) : base(holderName, controller, sceneProvider)
        {
            _stageHolder = stageHolder;
            EventAggregator = eventAggregator;
            _highlightController = highlightController;
            _stateMachine = stateMachine;
            _fastSpinDataProvider = fastSpinDataProvider;
            _controller = controller;
            _isRegularSpinRecovery = conditionProvider.GetCondition<ICondition>("IsRegularSpinsRecovery");
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // During a regular-spin recovery the button is shown at once instead of waiting for a
            // state exit.
            if (_isRegularSpinRecovery.IsSatisfied())
            {
                FastSpinHolder.PostStateMachineEvent("show");
                _controller.ShowSpinButton();
            }

            // Sent in both cases, after the optional show.
            EventAggregator.SendMessage<FastSpinEvents.Initialized>();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // States are resolved here rather than in the constructor, and this must happen before
            // the handlers below are attached because the fields are null until then.
            InitializeStates();

            _bonus.Entered += HideButton;
            _scatter.Entered += HideButton;
            _beginFreeSpins.Entered += HideButton;

            if (_beginReSpins != null)
            {
                // This state is hooked on Entering rather than Entered, so for respins the hide
                // starts at an earlier point of the transition than for the other states.
                _beginReSpins.Entering += HideButton;
            }

            _endOfFreeSpins.Exited += ShowButton;

            if (_endOfReSpins != null)
            {
                _endOfReSpins.Exited += ShowButton;
            }

            // Bonus hides the button on entry and shows it again on exit.
            _bonus.Exited += ShowButton;
        }

        /// <summary>
        /// Detaches the same handlers Subscribe attached, with the same null checks for the
        /// optional respin states.
        /// </summary>
        public override void Unsubscribe()
        {
            _bonus.Entered -= HideButton;
            _scatter.Entered -= HideButton;

            if (_beginReSpins != null)
            {
                _beginReSpins.Entering -= HideButton;
            }

            _beginFreeSpins.Entered -= HideButton;
            _endOfFreeSpins.Exited -= ShowButton;

            if (_endOfReSpins != null)
            {
                _endOfReSpins.Exited -= ShowButton;
            }

            _bonus.Exited -= ShowButton;
        }

        protected virtual void ShowButton()
        {
            FastSpinHolder.PostStateMachineEvent("show");
            _controller.ShowSpinButton();
        }

        /// <summary>
        /// Adapter matching the state event signature; the event argument is ignored.
        /// </summary>
        private void HideButton(Event e)
        {
            HideButton();
        }

        /// <summary>
        /// When fast spin is enabled, the highlight is reset, the stop look is shown and the idle
        /// animation plays, then the method waits IdleDelay before hiding. If the current stage is
        /// cancelled during that wait, the catch swallows it and the hide, the "hide" post and
        /// Disable are all skipped.
        /// </summary>
        protected virtual async void HideButton()
        {
            try
            {
                if (_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                {
                    _highlightController.Default();
                    _controller.ShowStopButton();
                    _controller.IdleSpinButton();
                    await GameTimer.Wait(IdleDelay, cancellationToken: _stageHolder.CurrentStage.StageCancellationToken);
                }

                // Hides both buttons, then posts "hide" to the holder's state machine, then
                // broadcasts Disable, in that order.
                TrigHideButtonState();

                FastSpinHolder.PostStateMachineEvent("hide");
                EventAggregator.SendMessage<FastSpinEvents.Disable>();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected void TrigHideButtonState()
        {
            _controller.HideButtons();
        }

        private void InitializeStates()
        {
            // EndOfFreeSpins, Bonus, Scatter and BeginFreeSpins are fetched unconditionally; the
            // respin states are fetched only when HasState reports them.
            _endOfFreeSpins = _stateMachine.GetState<BaseState>("EndOfFreeSpins");

            if (_stateMachine.HasState("EndOfRespins"))
            {
                _endOfReSpins = _stateMachine.GetState<BaseState>("EndOfRespins");
            }

            _bonus = _stateMachine.GetState<BaseState>("Bonus");
            _scatter = _stateMachine.GetState<BaseState>("Scatter");
            _beginFreeSpins = _stateMachine.GetState<BaseState>("BeginFreeSpins");

            if (_stateMachine.HasState("BeginRespins"))
            {
                _beginReSpins = _stateMachine.GetState<BaseState>("BeginRespins");
            }
        }
    }
}
