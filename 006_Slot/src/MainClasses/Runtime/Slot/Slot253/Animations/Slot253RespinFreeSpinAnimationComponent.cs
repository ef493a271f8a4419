/*
 * Builds slot 253's reel stop animation for respins and free spins, adding landing animations on
 * top of the slot 214 component.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Monosyne.Actions.Interval;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Slot.Slot214.Animations;
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components;
using TelmeRia.Core.BaseGame.Config;

namespace TelmeRia.Slot.Slot.Slot253.Animations
{
    internal class Slot253RespinFreeSpinAnimationComponent : Slot214RespinFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot253RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, IList<ILandingAnimator> landingAnimators)
        : base(stateMachine)
        {
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // The landing animators process the response for the stop state before any stop action
            // is created.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // All engines stop in parallel. Engine i uses its own sub view reels, free-spin
            // config, anticipation config and anticipator, while every engine shares the one
            // landing animator list.
            return MultiEngine.MultiEngineUtils.
                CreateAllEnginesParallelAction(_reelEngines, i =>
                    new SequentialAnticipatedSlotStopActionWithLandingAnimation(i, _reelEngines[i], _responseHolder.SubViewReels[i],
                        _gameConfigs[i].FreeSpinConfig, _gameConfigs[i].AnticipationConfig,
                        soundModel, MachineEnvironment.AnticipatorActivator[i], _landingAnimators));
        }
    }
}
