/*
 * Hooks the init-to-idle transition of the game state machine so that, once it fires, the reel
 * engine's cells are filled from the latest response's view reels.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot366.Configs;
using Monosyne.Events;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot366.Features.ViewReels
{
    public class Slot366InitGameViewReelsSetterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly ISlot366ViewReelsSetter _viewReelsSetter;
        private readonly Slot366ParamsConfig _paramsConfig;

        public Slot366InitGameViewReelsSetterComponent(IGameStateMachine<SpinResponse> gameStateMachine,
            ISlot366ViewReelsSetter viewReelsSetter,
            Slot366ParamsConfig paramsConfig)
        {
            _gameStateMachine = gameStateMachine;
            _viewReelsSetter = viewReelsSetter;
            _paramsConfig = paramsConfig;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Must be paired with Unsubscribe; subscribing twice would call SetViewReels twice per
            // transition.
            _gameStateMachine.GetInitToIdle().Triggered += SetViewReels;
        }

        public override void Unsubscribe()
        {
            _gameStateMachine.GetInitToIdle().Triggered -= SetViewReels;
            base.Unsubscribe();
        }

        /// <summary>
        /// Ignores the event payload and passes on only the regular engine index from config.
        /// </summary>
        private void SetViewReels(Event obj)
        {
            _viewReelsSetter.SetViewReels(_paramsConfig.RegularEngineIndex);
        }
    }
}
