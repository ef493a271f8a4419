/*
 * Keeps the free-spins counter in step with the game state machine. After subscription, every
 * firing of the FreeSpin-to-MakeRequest transition sets the counter to the current free-spin count
 * minus one. The count comes from the latest spin response, or from the start-game response's
 * free-spins data when no spin response is stored. Subscribe must run before Unsubscribe, since
 * the transition is looked up only in Subscribe.
 */
using Slots.Common.StagesBase;
using Monosyne.Events;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot383.Model;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins
{
    public class Slot383FreeSpinsCounterComponent : SlotComponent
    {
        public Slot383FreeSpinsCounterComponent(
            IStageHolder stageHolder,
            IConditionProvider conditionProvider,
            IGameStateMachine gameStateMachine,
            IResponseProvider<Slot383MaasStartGameModel> startGameModel,
            Slot383FreeSpinsCounterController freeSpinsCounterController,
            IResponseProvider<Slot383MaasSpinModel> responseProvider)
        {
            _stageHolder = stageHolder;
            _anyScatters = conditionProvider.GetCondition<ICondition>("AnyScattersOnFs");
            _gameStateMachine = gameStateMachine;
            _startGameModel = startGameModel;
            _freeSpinsCounterController = freeSpinsCounterController;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The transition is resolved here rather than in the constructor, and Unsubscribe
            // relies on this field having been set.
            _freeSpinsToMakeRequest = _gameStateMachine.GetTransition<FreeSpinToMakeRequest>("FreeSpin", "MakeRequest");
            _freeSpinsToMakeRequest.Triggered += UpdateCounter;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _freeSpinsToMakeRequest.Triggered -= UpdateCounter;
        }

        private void UpdateCounter(Event e)
        {
            // When Current is null, the count falls back to the start-game model, whose FreeSpins
            // must then be present.
            var currentSpinCount = (_responseProvider.Current?.CurrentFreeSpinCount
                                    ?? _startGameModel.Current.FreeSpins.CurrentFreeSpinAmount);
            // The counter shows the count less one as the request goes out; for example, a count
            // of 5 displays 4.
            _freeSpinsCounterController.SetValue(currentSpinCount - 1);
        }

        private readonly IStageHolder _stageHolder;
        private readonly ICondition _anyScatters;
        private readonly IGameStateMachine _gameStateMachine;
        private readonly IResponseProvider<Slot383MaasStartGameModel> _startGameModel;
        private readonly Slot383FreeSpinsCounterController _freeSpinsCounterController;
        private readonly IResponseProvider<Slot383MaasSpinModel> _responseProvider;
        private AbstractTransition _stopToFreeSpins;
        private AbstractTransition _stopToPostSpinState;
        private AbstractTransition _stopToEndFreeSpins;
        private AbstractTransition _freeSpinsToMakeRequest;
    }
}
