/*
 * Hides the fast spin button while the state machine's "Wheel" state runs and shows it again once
 * that state is exited, on top of the base component's own handling. Subscribe runs the base
 * first, then looks up the state and hooks its Entering and Exited events. Unsubscribe unhooks the
 * same handlers from the stored state before it calls the base, the reverse of the subscribe
 * order.
 */
using TelmeRia.Shared.Slot.FastSpin.Components;
using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Monosyne.Fsm;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot369.FastSpin
{
    /// <summary>
    /// Slot 369's fast spin button: hidden while the wheel state runs, shown again when it is left (as Slot390/404 do).
    /// </summary>
    public class Slot369DefaultFastSpinButtonVisibilityComponent : DefaultFastSpinButtonVisibilityComponent
    {
        private const string WheelState = "Wheel";

        private readonly IGameStateMachine _stateMachine;
        /// <summary>
        /// This is null until Subscribe runs, so an Unsubscribe called before Subscribe throws a
        /// NullReferenceException when it removes the handlers.
        /// </summary>
        private BaseState _wheelState;

        public Slot369DefaultFastSpinButtonVisibilityComponent(string holderName, IStageHolder stageHolder, IEventAggregator eventAggregator,
            FastSpinHighlightController highlightController, IGameStateMachine stateMachine, FastSpinDataProvider fastSpinDataProvider,
            FastSpinButtonController controller, IConditionProvider conditionProvider, ISlotSceneProvider sceneProvider)
            : base(holderName, stageHolder, eventAggregator, highlightController, stateMachine, fastSpinDataProvider, controller, conditionProvider, sceneProvider)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The state is looked up by its "Wheel" name after the base has subscribed.
            _wheelState = _stateMachine.GetState<BaseState>(WheelState);
            _wheelState.Entering += HideButton;
            _wheelState.Exited += ShowButton;
        }

        public override void Unsubscribe()
        {
            _wheelState.Entering -= HideButton;
            _wheelState.Exited -= ShowButton;

            base.Unsubscribe();
        }
    }
}
