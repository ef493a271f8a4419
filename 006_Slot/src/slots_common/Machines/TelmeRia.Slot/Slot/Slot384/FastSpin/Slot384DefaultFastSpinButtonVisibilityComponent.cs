/*
 * Extends the default fast spin button visibility so the button hides while a bonus game plays or
 * is restored, and reappears when either of those states exits. It also hides the button on
 * entering free spin mode selection and takes HideButton off the BeginFreeSpins Entered event
 * after base.Subscribe. States are looked up in Subscribe and kept in fields so Unsubscribe can
 * detach the same handlers.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot384.Constants;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.StagesBase;
using XLog;
using IConditionProvider = TelmeRia.Core.Conditions.IConditionProvider;

namespace TelmeRia.Slot.Slot.Slot384.FastSpin
{
    public class Slot384DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Slot384DefaultFastSpinButtonVisibilityComponent));
        
        private readonly IGameStateMachine _stateMachine;
        private BaseState _bonusState;
        private BaseState _restoreBonus;
        private BaseState _selectFreeSpinModeState;

        public Slot384DefaultFastSpinButtonVisibilityComponent(
            string holderName,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController,
            IGameStateMachine stateMachine,
            FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider)
            : base(holderName,
                stageHolder,
                eventAggregator,
                highlightController,
                stateMachine,
                fastSpinDataProvider,
                controller,
                conditionProvider,
                sceneProvider)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            // Any exception here is logged and skips the subscriptions after it. Fields assigned
            // before the exception stay set, which Unsubscribe relies on through its null checks.
            try
            {
                base.Subscribe();
                
                _bonusState = _stateMachine.GetState<BaseState>(Slot384Constants.PlayBonusGame);
                _restoreBonus = _stateMachine.GetState<BaseState>(Slot384Constants.RestoreBonusGame);
                
                AddHandlers(_bonusState);
                AddHandlers(_restoreBonus);
                
                var freeSpins = _stateMachine.GetState<BaseState>("BeginFreeSpins");
                // Runs after base.Subscribe, so it removes any HideButton handler the base
                // attached there. Removing a handler that was never added does nothing.
                freeSpins.Entered -= HideButton;
                
                _selectFreeSpinModeState = _stateMachine.GetState<BaseState>(Slot384Constants.SelectFreeSpinMode);
                // Only Entering is hooked here, with no ShowButton on exit, so showing the button
                // again is left to other handlers.
                _selectFreeSpinModeState.Entering += HideButton;

            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        public override void Unsubscribe()
        {
            // These null checks cover states that were never found because Subscribe stopped
            // early.
            if (_bonusState != null)
                RemoveHandlers(_bonusState);
            if (_restoreBonus != null)
                RemoveHandlers(_restoreBonus);
            if (_selectFreeSpinModeState != null)
                _selectFreeSpinModeState.Entering -= HideButton;
            base.Unsubscribe();
        }

        private void AddHandlers(BaseState state)
        {
            state.Entering += HideButton;
            state.Exited += ShowButton;
        }
        
        private void RemoveHandlers(BaseState state)
        {
            state.Entering -= HideButton;
            state.Exited -= ShowButton;
        }
    }
}
