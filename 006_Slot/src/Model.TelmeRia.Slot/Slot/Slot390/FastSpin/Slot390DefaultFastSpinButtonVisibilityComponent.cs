/*
 * Extends the default fast-spin button visibility logic so the button is also hidden whenever the
 * game state machine enters the mini-game state. Subscribe runs the base subscription, looks up
 * that state and attaches HideButton to its Entering event. Unsubscribe detaches the handler
 * before running the base unsubscription. The state is kept in a field so the same instance that
 * was subscribed is the one detached later.
 */
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Monosyne.Fsm;
using System;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot390.FastSpin
{
    public class Slot390DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private readonly IGameStateMachine _stateMachine;
        private BaseState _miniGameState;
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Slot390DefaultFastSpinButtonVisibilityComponent));

        public Slot390DefaultFastSpinButtonVisibilityComponent(string holderName, IStageHolder stageHolder, IEventAggregator eventAggregator, FastSpinHighlightController highlightController, IGameStateMachine stateMachine, FastSpinDataProvider fastSpinDataProvider, FastSpinButtonController controller, IConditionProvider conditionProvider, ISlotSceneProvider sceneProvider) : base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider, controller, conditionProvider, sceneProvider)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            // An exception from the base subscription or from the state lookup is logged by its
            // message only and not rethrown, so on failure no mini-game handler is attached.
            try
            {
                base.Subscribe();
                _miniGameState = _stateMachine.GetState<BaseState>(Conditions.Slot390Constants.MiniGame);
                AddHandlers(_miniGameState);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        public override void Unsubscribe()
        {
            // Null when Subscribe never completed the lookup, in which case there is no handler to
            // detach.
            if (_miniGameState != null)
                RemoveHandlers(_miniGameState);
            base.Unsubscribe();
        }

        private void AddHandlers(BaseState state)
        {
            state.Entering += HideButton;
        }

        private void RemoveHandlers(BaseState state)
        {
            state.Entering -= HideButton;
        }

    }
}
