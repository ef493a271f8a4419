/*
 * Replaces the scatter step of the multi-engine scatter animation with a reel-stop sequence that
 * drives landing animations. CreateSlotStopAction returns a series of two steps. The first step
 * feeds the current and previous responses to the landing animators unless fast spin is on. The
 * second is a stop sequence built on the first reel engine, stopping each reel on its view reel
 * and padding it with the landing delay. The scatter line animation itself is an empty action.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot401.Components
{
    internal class Slot401MultiEngineScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IReelSoundModel _soundModel;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IList<ILandingAnimator> _landingAnimators;

        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot401MultiEngineScatterAnimationComponent(
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // Returns an action that does nothing, so no scatter line animation plays here.
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            FuncIntervalAction landingAnimatorAction = new FuncIntervalAction(
                () =>
                {
                    // Landing animators are skipped during fast spin; the same check gates the
                    // per-reel delays below.
                    if (!_fastSpinConditionProvider.IsFastSpinEnabled())
                    {
                        BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
                    }
                }, true);


            // Only the first engine drives the stop sequence. Each reel's delay is the sum of
            // every animator's delay for engine 0 and that reel, for example 0.2 and 0.3 give 0.5,
            // and it is added only when fast spin is off.
            var slotStopActionBuilder = new SlotStopActionBuilder(_multiReelEngine.ReelEngines.First(), _soundModel, BuildType.Enqueue)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddDelayIf(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)), () => !_fastSpinConditionProvider.IsFastSpinEnabled());
                    }, BuildType.PlayNow)
                .AddWaitSlotStop();

            // SeriesAction runs the landing-animator step first, so the animators have processed
            // the response before the reels start stopping.
            return new SeriesAction(landingAnimatorAction, slotStopActionBuilder.Build());
        }
    }
}
