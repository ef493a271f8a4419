using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot190.Animations
{
    /// <summary>
    /// The free spins and re-spins of slot 190 (and the slots built on it) on all their engines: each engine's reels
    /// stop with the landing animations of the icons they land.
    /// </summary>
    public class Slot190RespinFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot190RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IList<ILandingAnimator> landingAnimators) : base(stateMachine)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return _reelEngines.CreateActicipationAllEnginesParallelAction(_gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i],
                    _responseHolder.SubViewReels[i], _gameConfigs[i].FreeSpinConfig, _gameConfigs[i].AnticipationConfig,
                    soundModel, MachineEnvironment.AnticipatorActivator[i], _landingAnimators));
        }
    }
}
