/*
 * Builds the reel-stop animation for free spins on a machine with several reel engines. It first
 * hands the Stop state to the shared landing animators. It then builds one Slot147SlotStopAction
 * per engine through MultiEngineUtils.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot147.Animations.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot223.Animations
{
    internal class Slot223FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot223FreeSpinsAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }
        
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // This call runs before the helper is asked for the stop actions, so the landing
            // animators see the Stop state first.
            BaseLandingAnimator.ProcessResponse<SpinResponse>(GameStateMachine.Stop, _landingAnimators);
            
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                (i) =>
                {
                    // Each engine uses its own FreeSpinConfig and the sound model the caller
                    // supplied; the spinConfig argument is not read here.
                    return new Slot147SlotStopAction(i, _reelEngines[i],
                        _responseHolder.SubViewReels[i], _gameConfigs[i].FreeSpinConfig,
                        _gameConfigs[i].AnticipationConfig,
                        soundModel, MachineEnvironment.AnticipatorActivator[i], _landingAnimators);
                });
        }
    }
}
