/*
 * Extends the shared fast-spin button visibility so the button is hidden while the pick bonus
 * plays or is being restored. It reappears when either state exits, unless free spins are still
 * running. It also hooks the "Stop" to "pickBonusPlay" transition, so entering the bonus puts the
 * footer into busy-stop mode and broadcasts a reels Stop event. State and transition references
 * are fetched in Subscribe, so Subscribe must run before Unsubscribe.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne.Events;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot411.FastSpin
{
    public class Slot411DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private readonly ISpinStopFooter _spinStopFooter;
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Slot411DefaultFastSpinButtonVisibilityComponent));
        private readonly IGameStateMachine _stateMachine;
        /// <summary>
        /// These three are set in Subscribe, not in the constructor, and stay null until it runs.
        /// </summary>
        private BaseState _bonusState;
        private BaseState _restoreBonus;
        private AbstractTransition _stopToStartBonus;
        private readonly ICondition _isFreeSpinsCondition;
        private readonly ICondition _isFreeSpinsEndCondition;

        public Slot411DefaultFastSpinButtonVisibilityComponent(
            string holderName,
            ISpinStopFooter spinStopFooter,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            IGameStateMachine stateMachine,
            FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider)
        : base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider, controller,
            conditionProvider, sceneProvider)
        {
            _spinStopFooter = spinStopFooter;
            _stateMachine = stateMachine;
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // Looked up by name from the state machine; these state and transition names must
            // exist there.
            _bonusState = _stateMachine.GetState<BaseState>("pickBonusPlay");
            _restoreBonus = _stateMachine.GetState<BaseState>("pickBonusRestore");
            _stopToStartBonus = _stateMachine.GetTransition<ConditionalTransition>("Stop", "pickBonusPlay");

            // Attached after base.Subscribe and detached before base.Unsubscribe, so the base
            // subscriptions stay in place for as long as these handlers exist.
            _stopToStartBonus.Triggered += SendStopEvent;
            AddHandlers(_bonusState);
            AddHandlers(_restoreBonus);
        }

        public override void Unsubscribe()
        {
            RemoveHandlers(_bonusState);
            RemoveHandlers(_restoreBonus);

            _stopToStartBonus.Triggered -= SendStopEvent;
            
            base.Unsubscribe();
        }

        private void AddHandlers(BaseState state)
        {
            // Hiding on Entering and showing on Exited keeps the button gone for the whole time
            // the state is active.
            state.Entering += HideButton;
            state.Exited += ShowButton;
        }

        protected override void ShowButton()
        {
            // Suppresses showing during an active free-spin round. For example, leaving the bonus
            // with IsFreeSpins true and IsFreeSpinsEnd false keeps the button hidden, while with
            // IsFreeSpinsEnd true it is shown.
            if (_isFreeSpinsCondition.IsSatisfied() && !_isFreeSpinsEndCondition.IsSatisfied())
            {
                return;
            }

            base.ShowButton();
        }

        private void SendStopEvent(Event e)
        {
            // The footer switches to busy-stop first, then the Stop message goes out through the
            // base class's event aggregator.
            _spinStopFooter.ToBusyStop();
            EventAggregator.SendMessage<TelmeRia.Slot.Events.ReelsEvents.Stop>();
        }

        private void RemoveHandlers(BaseState state)
        {
            // Must detach the same handlers AddHandlers attached, or the states keep calling into
            // a component that is no longer subscribed.
            state.Entering -= HideButton;
            state.Exited -= ShowButton;
        }
    }
}
