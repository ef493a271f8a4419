/*
 * Adapts the inherited respin free-spin animation for this slot: after the base initialization it
 * clears the enter action of the begin-respins state, and before each slot stop action is built it
 * feeds the stop state to the landing animators, then returns the base stop action unchanged.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot293.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot336.Features.Animations
{
    internal class Slot336FreeSpinAnimationComponent :
        Slot293RespinFreeSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IList<ILandingAnimator> _landingAnimators;
        
        public Slot336FreeSpinAnimationComponent(
            IGameStateMachine<SpinResponse> gameStateMachine,
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> response,
            IReelsLinesObject renderer) :
            base(response, renderer, gameStateMachine)
        {
            _gameStateMachine = gameStateMachine;
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Runs after base.Initialize so it overrides whatever enter action the base assigned;
            // reversing the two calls would let the base value stand.
            _stateMachine.GetBeginReSpins().StateEnterAction = null;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // Called before the base action is built, so the animators have processed the stop
            // state by the time the returned action exists.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);

            return base.CreateSlotStopAction(response, spinConfig, soundModel);
        }
    }
}
