/*
 * Builds the scatter-spin animations for the multi-engine game. When scatter lines play, the
 * re-spins trigger animation on the first reel engine runs first, and the base scatter line
 * animation follows in series. The stop animation gives the state machine's stop data to the
 * landing animators. It then builds an anticipated stop action for each engine, passing each
 * engine its own index and its own anticipator activator.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot320.Animation.ReSpins;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Animation
{
    internal class Slot320ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly ILandingIconsConfig _landingIconsConfig;

        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot320ScatterAnimationComponent(
            IList<ILandingAnimator> landingAnimators,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ILandingIconsConfig landingIconsConfig)
        {
            _landingAnimators = landingAnimators;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _landingIconsConfig = landingIconsConfig;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // Only ReelEngines[0] is given to the trigger animation, so re-spin icons are looked
            // up and animated on that engine alone. This uses the full current response, not a
            // per-engine sub-view.
            return new SeriesAction(
                new Slot320ReSpinsTriggerAnimation(
                    _multiReelEngine.ReelEngines[0],
                    _responseProvider,
                    _landingIconsConfig),
                base.BuildScatterLineAnimation(response));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // This is done before the stop actions are built, so the landing animators are
            // prepared for this stop.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // Engine i receives i as its index, unlike the regular component. Its activator is the
            // i-th entry, or null when no activator collection is set.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, (i) =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator?[i],
                    _landingAnimators));
        }
    }
}
