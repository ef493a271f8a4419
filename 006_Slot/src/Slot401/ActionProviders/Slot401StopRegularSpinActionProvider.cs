/*
 * Builds the action that stops the reels after a spin. GetAction picks the regular engine's spin
 * config, using its free-spin or regular settings according to the current slot state.
 * SlotStopActionBuilder then adds, for each reel: anticipation, optional delays, the stop onto the
 * response's view reels, and a landing delay, followed by a wait for the slot to stop. Every delay
 * is conditional on fast spin being off, so fast spin removes the delays but keeps the stops.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using IAnticipationConfig = TelmeRia.Shared.Slot.Anticipation.Config.IAnticipationConfig;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot401.ActionProviders
{
    public class Slot401StopRegularSpinActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private IList<ILandingAnimator> _landingAnimators;
        private IAnticipationProvider _anticipationProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private IStageHolder _stageHolder;
        private readonly Slot401ParamsConfig _paramsConfig;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot401StopRegularSpinActionProvider(
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            IList<ILandingAnimator> landingAnimators,
            IAnticipationProvider anticipationProvider,
            IStageHolder stageHolder,
            IAnticipationConfig anticipationConfig,
            Slot401ParamsConfig paramsConfig,
            IMultiGameConfig multiGameConfig,
            ISlotStateProvider slotStateProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider
            )
        {
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _anticipationConfig = anticipationConfig;
            _paramsConfig = paramsConfig;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        /// <summary>
        /// Builds a new action on each call, and the free-spin and autospin flags are read at that
        /// time.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return BaseGameBuilder();
        }

        private AbstractIntervalAction BaseGameBuilder()
        {
            int currentEngineIndex = _paramsConfig.RegularEngineIndex;
            // spinConfig is chosen once here and captured by every per-reel step, so its
            // SpinStopDelay is the same for all reels.
            ISpinConfig spinConfig = _slotStateProvider.IsFreespins
                ? _multiGameConfig.GameConfigs[currentEngineIndex].FreeSpinConfig
                : _multiGameConfig.GameConfigs[currentEngineIndex].RegularSpinConfig;
            // Stop sounds and stop actions are driven by the first reel engine, ReelEngines[0].
            var builder = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[0], _soundModel)
                .AddReelStopSound().AddReelStopAction((rb, reelIndex) =>
                {
                    // Anticipation starts under the current stage's cancellation token. Its extra
                    // delay applies only to a reel that has anticipation, and only without fast
                    // spin. The landing delay sums every animator's delay for this reel, called
                    // with 0 and reelIndex + 1. For example, two animators returning 0.2 and 0.3
                    // give 0.5, and an empty animator list gives 0.
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(_anticipationConfig.Duration,
                            () => _anticipationProvider.HasAnticipation(reelIndex) && RegularStopDelay())
                        .AddDelayIf(spinConfig.SpinStopDelay, RegularStopDelay)
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddDelayIf( 
                            _landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex + 1)),
                            RegularStopDelay
                            )
                        .AddStopAllAnticipations();
                }, BuildType.Incremental).AddWaitSlotStop();
            // The stop-sound fade is added only in manual regular play, that is, neither free
            // spins nor autospins.
            if (!_slotStateProvider.IsFreespins && !_slotStateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }
            return builder.Build();
        }

        /// <summary>
        /// Returns true when fast spin is off, and every conditional delay above uses it.
        /// </summary>
        private bool RegularStopDelay() => !_fastSpinConditionProvider.IsFastSpinEnabled();
    }
}
