/*
 * Sets the starting reels when the game leaves initialisation. It hooks the state machine's
 * Init-to-Idle transition and, each time that transition fires, calls the view-reels setter's
 * SetInitialReels with 0. Subscribe and Unsubscribe must be paired, or the handler stays attached
 * to the state machine after the component is gone.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot379.Configs;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot379.Features.ViewReels
{
    public class Slot379InitGameViewReelsSetterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse>                   _gameStateMachine;
        private readonly ISlot379ViewReelsSetter                  _viewReelsSetter;
        private readonly Slot379ParamsConfig _paramsConfig;

        public Slot379InitGameViewReelsSetterComponent(
            IGameStateMachine<SpinResponse> gameStateMachine,
            ISlot379ViewReelsSetter viewReelsSetter,
            Slot379ParamsConfig paramsConfig)
        {
            _gameStateMachine                        = gameStateMachine;
            _viewReelsSetter                         = viewReelsSetter;
            _paramsConfig                            = paramsConfig;
        }

        public override void Subscribe()
        {
            // Base subscription runs first, and Unsubscribe reverses the order, removing this
            // handler before the base teardown.
            base.Subscribe();

            _gameStateMachine.GetInitToIdle().Triggered                   += SetViewReels;
        }

        public override void Unsubscribe()
        {
            _gameStateMachine.GetInitToIdle().Triggered                   -= SetViewReels;
            base.Unsubscribe();
        }

        /// <summary>
        /// The event payload is not used; only the fact that the transition fired matters.
        /// </summary>
        private void SetViewReels(Event obj)
        {
            _viewReelsSetter.SetInitialReels(0);
        }
    }
}
