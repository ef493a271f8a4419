/*
 * Builds the action that stops the reels after a regular spin. Reels stop in parallel. Each reel
 * may start anticipation and wait for its duration, then lands on the symbols from the current
 * response, plays landing animations and clears all anticipations. A scatter shower animation is
 * added when the free-spins upgrade data reports a scatter upgrade, and the stop sound fade is
 * added only outside autospins. A new action is built on every GetAction call, so the autospin
 * flag is checked again for each stop.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot354.Features.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot354.ActionProviders
{
    public class Slot354RegularStopActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot354FreeSpinsUpgradeController _slot354FreeSpinsUpgradeController;
        private readonly ISlot354FreeSpinsUpgradeDataProvider _freeSpinsUpgradeDataProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        private readonly Slot354ScatterIdleAnimController _scatterIdleAnimController;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private IResponseCondition<SpinResponse> _isReSpinStart;

        public Slot354RegularStopActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider,
            Slot354FreeSpinsUpgradeController slot354FreeSpinsUpgradeController,
            ISlot354FreeSpinsUpgradeDataProvider freeSpinsUpgradeDataProvider,
            IAnticipationProvider anticipationProvider,
            IAnticipationConfig anticipationConfig,
            IStageHolder stageHolder,
            Slot354ScatterIdleAnimController scatterIdleAnimController,
            IConditionProvider conditionProvider,
            IList<ILandingAnimator> landingAnimators)
        {
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _slot354FreeSpinsUpgradeController = slot354FreeSpinsUpgradeController;
            _freeSpinsUpgradeDataProvider = freeSpinsUpgradeDataProvider;
            _anticipationProvider = anticipationProvider;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _scatterIdleAnimController = scatterIdleAnimController;
            _landingAnimators = landingAnimators;
            _isReSpinStart = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsStart");
        }
        
        public AbstractIntervalAction GetAction()
        {
            // Returns a freshly built action on each call rather than a cached one.
            return CreateSlotStopAction();
        }

        private AbstractIntervalAction CreateSlotStopAction()
        {
           // The builder is created in parallel mode, so the scatter shower, reel stop sound and
           // per-reel stops run alongside one another instead of one after another.
           var actionBuilder = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Parallel)
                .AddCustomIf(
                    _slot354FreeSpinsUpgradeController.ShowScatterShowerAnim(),
                    () => _freeSpinsUpgradeDataProvider.IsScatterUpgrade)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // Runs for each reel index. reelIndex picks both the anticipation check
                        // and the column in ViewReels, so ViewReels needs an entry for every reel.
                        // Per reel: start anticipation tied to the current stage's cancellation
                        // token, wait the configured duration only if this reel is anticipated,
                        // stop on the response symbols, play landing animations, then stop all
                        // anticipations.
                        rb
                            .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                            .AddDelayIf(
                                _anticipationConfig.Duration,
                                () => _anticipationProvider.HasAnticipation(reelIndex))
                            .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddLandingAnimation(_landingAnimators)
                            .AddStopAllAnticipations();
                    },
                    BuildType.Parallel)
                .AddWaitSlotStop();

            // The fading stop sound is added only for manual spins; during autospins this step is
            // left out of the action.
            if (!_slotStateProvider.IsAutospins)
            {
                actionBuilder.AddFadeSlotStopSound();
            }

            return actionBuilder.Build();
        }
    }
}
