/*
 * Builds the machine's game state machine and starts it once the slot game asks for it. The calls
 * have to come in order. SetGameEnvironment publishes the machine on the environment. Load caches
 * the converter, the response wrapper, the slot state and the graphics slot game, and hooks
 * InitializingStateMachine. Initialize takes the bet manager, and Unload unhooks the event. When
 * the event fires, StartStateMachine hands the machine to the slot state and then starts it.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.SlotCommon.GameStateMachine
{
    /// <summary>
    /// The machine's game state machine: it becomes the machine environment's state machine (the one the components
    /// read), and when the slot game starts its state machine it is started on the start-game response.
    /// </summary>
    internal class NewGameStateMachineComponent : BaseGameLogicComponent
    {
        protected readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        protected ResponseConverter _respConverter;
        protected ResponseWrapper _responseWrapper;
        protected SlotStateProvider _slotState;
        protected GameFeatureManager _gameFeatureManager;
        protected ISlotGame _graphicsSlotGame;

        public NewGameStateMachineComponent(IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _gameStateMachine = gameStateMachine;
        }

        public override void SetGameEnvironment(MachineEnvironment environment)
        {
            base.SetGameEnvironment(environment);
            // Every component that reads MachineEnvironment.GameStateMachine after this call gets
            // this same instance, the one StartStateMachine later starts.
            environment.GameStateMachine = _gameStateMachine;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            // Read from MachineEnvironment, which has to be set by the time Load runs.
            _respConverter = MachineEnvironment.ResponseConverter;
            _responseWrapper = context.ResponseWrapper;
            _slotState = context.SlotState;
            _graphicsSlotGame = context.GraphicsSlotGame;
            // Hooked in Load and unhooked in Unload, so the machine can only be started while this
            // component is loaded.
            _graphicsSlotGame.InitializingStateMachine += StartStateMachine;
        }

        public override void Initialize()
        {
            base.Initialize();
            _gameFeatureManager = MachineEnvironment.BetManager;
        }

        public override void Unload(LoadContext context)
        {
            // Unhooked before base.Unload, so StartStateMachine is no longer called once unloading
            // begins.
            _graphicsSlotGame.InitializingStateMachine -= StartStateMachine;
            base.Unload(context);
        }

        protected virtual void StartStateMachine()
        {
            // The slot state receives the machine before DoStart, so it already holds it while the
            // machine starts.
            _slotState.SetStateMachine(_gameStateMachine);
            // Starts from the spin response inside the start-game response. That response must
            // already be in the wrapper when the graphics slot game raises
            // InitializingStateMachine.
            _gameStateMachine.DoStart(_responseWrapper.REStartGameResponse.SpinResponse);
        }
    }
}
