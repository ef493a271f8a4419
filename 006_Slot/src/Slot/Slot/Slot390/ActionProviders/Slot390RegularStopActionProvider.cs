/*
 * Builds the stop action for a regular spin on the first active reel engine. GetAction aborts with
 * OperationCanceledException when the current stage is cancelled or there are no view reels.
 * Otherwise it passes the stop response to the landing animators before building. Fast spin uses a
 * builder that stops each reel on its response column and waits for the slot. The base builder
 * stops each reel and pauses; it also waits for that reel to stop when its column holds a free
 * spin or base-game scatter icon. The fade stop sound is added only outside autospins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using Monosyne.Actions.Interval;
using Monosyne.Loggers;
using System;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public class Slot390RegularStopActionProvider : ISlotActionProvider
    {
        private const int LandingDelay = 100;
        private const int LastReelId = 4;
        /// <summary>
        /// Pause after every reel stop on the non-fast path, placed before the optional wait for
        /// that reel.
        /// </summary>
        private const int RegularDelay = 300;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot390IconsConfig _iconsConfig;
        /// <summary>
        /// Evaluated on each GetAction call, so a change in fast spin state takes effect on the
        /// next stop.
        /// </summary>
        private readonly ICondition _isFastSpin;

        public Slot390RegularStopActionProvider(IReelSoundModel soundModel, IList<ILandingAnimator> landingAnimators, 
            IGameStateMachine<SpinResponse> gameStateMachine, IMultiReelEngine multiReelEngine, 
            ISlotStateProvider stateProvider, IStageHolder stageHolder, 
            IResponseProvider<SpinResponse> responseProvider, 
            Slot390IconsConfig iconsConfig,
            IConditionProvider conditionProvider)
        {
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _gameStateMachine = gameStateMachine;
            _multiReelEngine = multiReelEngine;
            _stateProvider = stateProvider;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public AbstractIntervalAction GetAction()
        {
            // A cancelled stage, a null current response or null view reels all end in the same
            // exception instead of an action.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested || _responseProvider.Current?.ViewReels == null)
            {
                throw new OperationCanceledException();
            }
            // Runs before any builder is created, so the animators have processed the stop
            // response before the stop action exists.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop<SpinResponse>(), _landingAnimators);
            var engine = _multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active);
            // Both builders stop reel i on ViewReels[i]; only the base path adds the per-reel
            // delay and the conditional wait.
            var builder = _isFastSpin.IsSatisfied() ? FastSpinBuilder(engine) : GetBaseBuilder(engine);
            // The fade stop sound is appended after the per-reel stops and the slot wait, and only
            // for manual spins.
            if (!_stateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }
            return builder.Build();
        }

        /// <summary>
        /// BuildType.Fast is set for the whole stop, while each reel's own stop is built with
        /// BuildType.Default, and no per-reel delay is added.
        /// </summary>
        private SlotStopActionBuilder FastSpinBuilder(TelmeRia.Core.ReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel, BuildType.Fast)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                }, BuildType.Default)
                .AddWaitSlotStop();
        }

        private SlotStopActionBuilder GetBaseBuilder(TelmeRia.Core.ReelEngine reelEngine)
        {
            return new SlotStopActionBuilder(reelEngine, _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Per reel: stop onto its column and wait 300. If DelayCondition holds, block
                    // until that reel has stopped. For example, a reel showing a base-game scatter
                    // waits, and a plain reel moves on after the delay.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddDelay(RegularDelay)
                        .AddCustomIf(new WaitForReelStop(reelEngine, reelIndex), 
                            () => DelayCondition(reelIndex));
                })
                .AddWaitSlotStop();
        }

        /// <summary>
        /// True if any icon id in the reel's column equals FreeSpinIcons[0] or is listed in
        /// BgScatterIconIds. An empty column gives false.
        /// </summary>
        private bool DelayCondition(int reelIndex)
        {
            return _responseProvider.Current.ViewReels[reelIndex].Any(i => _iconsConfig.FreeSpinIcons[0] == i 
                || _iconsConfig.BgScatterIconIds.Contains(i));
        }
    }
}
