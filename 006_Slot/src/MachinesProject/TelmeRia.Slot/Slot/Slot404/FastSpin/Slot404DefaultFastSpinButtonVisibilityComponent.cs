/*
 * Adapts the shared fast-spin button visibility component for Slot404 and ties it to the "Wheel"
 * state of the typed game state machine. Subscribe runs the base subscription, then looks up the
 * wheel state and attaches handlers to it; Unsubscribe detaches them before the base
 * unsubscription. ShowButton keeps the button hidden during free spins. HideButton, when fast spin
 * is enabled, first parks the controller in stop/idle visuals for 400 ms, then posts the hide
 * transition and broadcasts a Disable event. OnTriggered hides the button when the next server
 * route is the bonus game.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Events;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot404.FastSpin
{
    public partial class Slot404DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Slot404DefaultFastSpinButtonVisibilityComponent), null);
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly FastSpinHighlightController _highlightController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly FastSpinButtonController _controller;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly IResponseProvider<Slot370MaasSpinModel> _spinResponseProvider;
        /// <summary>
        /// Stays null until Subscribe resolves it, and Unsubscribe checks for null before removing
        /// handlers.
        /// </summary>
        private BaseState _wheelState;
        private const string WheelBaseState = "Wheel";
        
        public Slot404DefaultFastSpinButtonVisibilityComponent(
            string holderName, IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            IGameStateMachine stateMachine, IGameStateMachine<SpinResponse> gameStateMachine, FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller, IConditionProvider conditionProvider, ISlotSceneProvider sceneProvider,
            IResponseProvider<SpinResponse> spinResponse,
            IResponseProvider<Slot370MaasSpinModel> spinResponseProvider) : base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider, controller, conditionProvider, sceneProvider)
        {
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _highlightController = highlightController;
            _gameStateMachine = gameStateMachine;
            _fastSpinDataProvider = fastSpinDataProvider;
            _controller = controller;
            _spinResponse = spinResponse;
            _spinResponseProvider = spinResponseProvider;
        }
        
        /// <summary>
        /// Any exception from the base call, the state lookup or AddHandlers is logged and
        /// swallowed, and the steps after it are skipped. For example, if base.Subscribe throws,
        /// _wheelState stays null and no wheel handlers are attached.
        /// </summary>
        public override void Subscribe()
        {
            try
            {
                base.Subscribe();
                InitializeStates();
                AddHandlers(_wheelState);
            }
            catch (Exception e)
            {
                Logger.Error($"Error when subscribing to FastSpin Button: {e.Message}");
            }
        }

        private void InitializeStates()
        {
            _wheelState = _gameStateMachine.GetState<BaseState>(WheelBaseState);
        }

        /// <summary>
        /// The finally block makes base.Unsubscribe run even when removing the wheel handlers
        /// throws.
        /// </summary>
        public override void Unsubscribe()
        {
            try
            {
                if (_wheelState != null)
                {
                    RemoveHandlers(_wheelState);
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Error when unsubscribing to FastSpin Button: {e.Message}");
            }
            finally
            {
                base.Unsubscribe();
            }
        }

        protected override void ShowButton()
        {
            // Either source of free-spin information blocks the button. The first is the global
            // slot state and the second is the current spin response. For example,
            // CurrentFreeSpins = 3 returns early even if SlotState.IsFreespins is false.
            if (MachineEnvironment.SlotState.IsFreespins || _spinResponse.Current.CurrentFreeSpins > 0)
            {
                return;
            }

            // The holder's state machine gets the "show" event first, then the controller switches
            // the visible control to the spin button.
            FastSpinHolder.PostStateMachineEvent("show");
            _controller.ShowSpinButton();
        }
        
        /// <summary>
        /// This is async void, so callers such as OnTriggered cannot await it. Everything is
        /// wrapped in try/catch, because an exception thrown after the await would otherwise escape
        /// with no caller to observe it.
        /// </summary>
        protected override async void HideButton()
        {
            try
            {
                if (_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                {
                    _highlightController.Default();
                    _controller.ShowStopButton();
                    _controller.IdleSpinButton();
                    // The stop/idle visuals set just above stay on screen for 400 ms. The wait
                    // uses the current stage's cancellation token, so if the wait throws, the hide
                    // steps below are skipped and only the message is logged.
                    await Monosyne.GameTimer.Wait(400, null, _stageHolder.CurrentStage.StageCancellationToken);
                }

                // These steps run whether or not fast spin is enabled. When it is disabled, they
                // run immediately with no highlight reset and no delay.
                TrigHideButtonState();
                FastSpinHolder.PostStateMachineEvent("hide");
                _eventAggregator.SendMessage(new FastSpinEvents.Disable());
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Reads the route from the Slot370 spin model and hides only on an exact match with
        /// "playBonusGame". The hide proceeds without this handler waiting for it.
        /// </summary>
        private void OnTriggered(Event obj)
        {
            if (_spinResponseProvider.Current.NextRoute == "playBonusGame")
            {
                HideButton();
            }
        }
    }
}
