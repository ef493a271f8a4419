/*
 * Hides the fast-spin button when the game state machine enters its "Scatter" state, on top of
 * what the default visibility component already does. Subscribe runs the base subscription first,
 * then looks the state up by name and attaches the inherited HideButton to its Entering event.
 * Unsubscribe detaches that handler before running the base unsubscription. Any exception in
 * Subscribe is logged by message only and not rethrown, so a failed lookup leaves the base
 * behaviour in place without the scatter hiding.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot408.FastSpin
{
    public class Slot408DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private readonly IGameStateMachine _stateMachine;
        /// <summary>
        /// Stays null if Subscribe failed before the handler was attached, which is why Unsubscribe
        /// checks it before removing anything.
        /// </summary>
        private BaseState _scatterState;

        private static readonly XLog.Logger Logger =
            XLog.LogManager.Default.GetLogger("Slot408DefaultFastSpinButtonVisibilityComponent");

        public Slot408DefaultFastSpinButtonVisibilityComponent(
            string holderName,
            Slots.Common.StagesBase.IStageHolder stageHolder,
            Slots.Common.IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            IGameStateMachine stateMachine,
            FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider)
            : base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider,
                controller, conditionProvider, sceneProvider)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            try
            {
                base.Subscribe();
                _scatterState = _stateMachine.GetState<BaseState>("Scatter");
                AddHandlers(_scatterState);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        public override void Unsubscribe()
        {
            if (_scatterState != null)
                RemoveHandlers(_scatterState);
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
