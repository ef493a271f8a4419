using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// The parametric landing (see <see cref="ParametricLandingAnimationComponent{TLandingAnimator}"/>) of a slot with one
    /// reel engine: one animator on the machine's reel engine, reading the view reels of the stop state's response.
    /// </summary>
    class ParametricSingleLandingAnimationComponent<TLandingAnimator> : ParametricLandingAnimationComponent<TLandingAnimator>
        where TLandingAnimator : BaseLandingAnimator
    {
        public ParametricSingleLandingAnimationComponent(bool playLandingAfterStopPressed, int minIconsToWin,
            int[] maxIconOnReel = null, params int[] iconsIds)
            : base(0.GetArray(), playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
        }

        public override void Initialize()
        {
            _landingAnimators.Add(CreateLandingAnimator(MachineEnvironment.ReelEngine, 0, MachineEnvironment.GameInfo.gameSubTypeId,
                () => GameStateMachine.Stop.CurrentResponse.ViewReels,
                MachineEnvironment.SoundsScene, MachineEnvironment.IconModel, _playLandingAfterStopPressed, _iconsIds));
        }
    }
}
