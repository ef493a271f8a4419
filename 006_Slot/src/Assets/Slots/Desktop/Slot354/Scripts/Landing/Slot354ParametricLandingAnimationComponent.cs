/*
 * Plays a scatter idle animation each time an icon's landing animation finishes. Initialize hooks
 * every landing animator's OnLandingEnded to a handler, which passes the reel and line to
 * Slot354ScatterIdleAnimController along with the current stage's cancellation token. Deinitialize
 * removes the same hooks before the base teardown runs.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle;
using TelmeRia.Slot.Components.LandingAnimator;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot354.Landing
{
    internal class Slot354ParametricLandingAnimationComponent : ParametricLandingAnimationComponent<ParametricLandingAnimator>
    {
        private readonly Slot354ScatterIdleAnimController _scatterIdleAnimController;
        private readonly IStageHolder _stageHolder;

        public Slot354ParametricLandingAnimationComponent(
            Slot354ScatterIdleAnimController scatterIdleAnimController,
            IStageHolder stageHolder,
            IList<int> enginesIndexes,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconOnReel = null,
            params int[] iconsIds)
            : base(enginesIndexes, playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _scatterIdleAnimController= scatterIdleAnimController;
            _stageHolder = stageHolder;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            
            // Subscribes after base.Initialize, and only to the animators that are in
            // _landingAnimators at that moment.
            _landingAnimators.ForEach(x =>
            {
                x.OnLandingEnded += OnLandingEnded;
            });
        }
        
        public override void Deinitialize()
        {
            // Unsubscribes before base.Deinitialize, so the handlers are detached from the same
            // animators they were attached to.
            _landingAnimators.ForEach(x =>
            {
                x.OnLandingEnded -= OnLandingEnded;
            });

            base.Deinitialize();
        }
        
        /// <summary>
        /// This is async void, so the animator's event does not wait for the idle animation.
        /// engineIndex and iconId are not passed on, because the controller looks up the icon on
        /// reel engine 0 itself. Cancellation of the stage token is absorbed inside
        /// PlayIdleAnimAsync.
        /// </summary>
        private async void OnLandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            await _scatterIdleAnimController.PlayIdleAnimAsync(reelIndex, lineIndex, _stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
