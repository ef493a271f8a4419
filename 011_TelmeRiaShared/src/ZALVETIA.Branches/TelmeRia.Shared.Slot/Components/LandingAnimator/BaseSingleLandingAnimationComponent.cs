/*
 * Single-engine form of the landing component. It drives one animator for engine 0 on the
 * machine's main reel engine and reads view reels from the current response of the stop state.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    class BaseSingleLandingAnimationComponent<TLandingAnimator> : BaseLandingAnimationComponent<TLandingAnimator> 
        where TLandingAnimator : BaseLandingAnimator
    {
        public BaseSingleLandingAnimationComponent(bool playLandingAfterStopPressed, params int[] iconsIds)
            : base(0.GetArray(), playLandingAfterStopPressed, iconsIds)
        {
        }

        public override void Initialize()
        {
            // Replaces the base Initialize, so the multi-engine cast and the per-engine creation
            // never run; engine index 0 matches the list passed to the base constructor.
            _landingAnimators.Add(CreateLandingAnimator(MachineEnvironment.ReelEngine, 0, MachineEnvironment.GameInfo.gameSubTypeId,
                () => GameStateMachine.Stop.CurrentResponse.ViewReels,
                MachineEnvironment.SoundsScene, MachineEnvironment.IconModel, _playLandingAfterStopPressed, _iconsIds));
        }
    }
}
