/*
 * Builds and runs the stop sequence for the regular Slot280 spin across every reel engine.
 * StopSlotAsync passes all engines to MultiEngineUtils.CreateAllEnginesSeriesAction, which calls
 * GetEngineStopAction once per engine index. Each engine's stop can add an anticipation delay,
 * then plays the reel stop sound, then runs a per-reel landing animation, stop and delay, then
 * waits for the slot to stop and fades the base music. The anticipation delay and the fake-reel
 * swap are both gated by the "IsFrameAvailable" condition. Both also depend on which engine the
 * current response marks as anticipated. Smart fake reels are switched on before the stop action
 * and back to regular after it completes.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot280.Config.Regular;
using TelmeRia.Slot.Slot.Slot280.FakeReels;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.StateMachine.Workers.Regular
{
    // Stop controller for Slot280.
    // Handles all stop logic including the anticipation delay.
    internal class Slot280RegularStopController
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot280RegularConfig _regularConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot280GameMusicController _gameMusicProvider;
        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly Slot280FakeReelsController _fakeReelsController;
        /// <summary>
        /// Fetched once by the name "IsFrameAvailable". When it is not satisfied, no engine gets
        /// the anticipation delay and the fake reels are left untouched.
        /// </summary>
        private readonly ICondition _frameAvailableCondition;

        public Slot280RegularStopController(
            IFramePulse framePulse,
            ISlot280RegularConfig regularConfig,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotStateProvider slotStateProvider,
            IList<ILandingAnimator> landingAnimators,
            Slot280GameMusicController gameMusicProvider,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280SlotConfigurator slotConfigurator,
            Slot280FakeReelsController fakeReelsController,
            IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _regularConfig = regularConfig;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _responseProvider = responseProvider;
            _slotStateProvider = slotStateProvider;
            _landingAnimators = landingAnimators;
            _gameMusicProvider = gameMusicProvider;
            _baseGameModeHolder = baseGameModeHolder;
            _slotConfigurator = slotConfigurator;
            _fakeReelsController = fakeReelsController;
            _frameAvailableCondition = conditionProvider.GetCondition<ICondition>("IsFrameAvailable");
        }

        /// <summary>
        /// lastEngineIndex is computed once in StopSlotAsync and passed to every engine, so all
        /// builders compare against the same value.
        /// </summary>
        private AbstractIntervalAction GetEngineStopAction(int engineIndex, int lastEngineIndex)
        {
            var fadeStopMusicAction = new FadeStopSoundAction(_gameMusicProvider.GetBaseGameMusic());
            // The delay uses SuperFreeSpinsAnticipationLength and is added only when
            // IsFrameAvailable(engineIndex) holds. That means only the engine matching the
            // anticipated index is delayed; every other engine skips it.
            var delayOnAnticipationAction = new DelayAction(_regularConfig.SuperFreeSpinsAnticipationLength);

            var slotStopAction = new SlotStopActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    BuildType.Lazy)
                .AddCustomIf(delayOnAnticipationAction, () => IsFrameAvailable(engineIndex))
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                    {
                        // Per reel: the landing animation runs, then the reel stops on the symbols
                        // in SubViewReels[engineIndex][reelIndex], then ReelStopDelay passes
                        // before the next reel.
                        rb.AddLandingAnimation(_landingAnimators, engineIndex)
                            .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                            .AddDelay(_regularConfig.ReelStopDelay);
                    },
                    BuildType.Lazy)
                .AddWaitSlotStopIf(() => engineIndex == lastEngineIndex)
                .AddCustomIf(fadeStopMusicAction, () => !_slotStateProvider.IsAutospins)
                .Build();

            return slotStopAction;
        }

        /// <summary>
        /// Maps the current response to an engine. The base-game mode comes from the response, the
        /// configurator gives that mode's engine index list, and GameStage - 1 picks from it. For
        /// example, GameStage 2 with indexes [3, 1, 4] gives 1. GameStage must be at least 1 and no
        /// more than the list count.
        /// </summary>
        private int GetAnticipatedEngineIndex()
        {
            var response = _responseProvider.Current;
            var bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
            var engineIndexes = _slotConfigurator.GetEngineIndexesByMode(bgMode);

            var superFreeSpinsStage = response.GameStage - 1;
            var engineIndex = engineIndexes[superFreeSpinsStage];
            return engineIndex;
        }

        private bool IsFrameAvailable(int engineIndex)
        {
            // The condition is checked first, so GetAnticipatedEngineIndex is not read from the
            // response when the condition fails.
            if (!_frameAvailableCondition.IsSatisfied())
            {
                return false;
            }

            var activeEngineIndex = GetAnticipatedEngineIndex();
            return activeEngineIndex == engineIndex;
        }

        /// <summary>
        /// Picks the last engine whose Active flag is set. For engines [active, inactive, active,
        /// inactive] the result is 2.
        /// </summary>
        private int GetLastEngineIndex()
        {
            return _multiReelEngine.ReelEngines.LastIndexOf(x => x.Active);
        }

        /// <summary>
        /// Switches the fake reels of the anticipated engine only: smart ones when isActive is
        /// true, regular ones when it is false. Does nothing while the "IsFrameAvailable" condition
        /// is unsatisfied.
        /// </summary>
        private void SetSmartFakeReelsActive(bool isActive)
        {
            if (!_frameAvailableCondition.IsSatisfied())
            {
                return;
            }

            var anticipatedEngineIndex = GetAnticipatedEngineIndex();
            if (isActive)
            {
                _fakeReelsController.SetSmartFakeReels(anticipatedEngineIndex);
            }
            else
            {
                _fakeReelsController.SetRegularFakeReels(anticipatedEngineIndex);
            }
        }

        public async Task StopSlotAsync(CancellationToken token)
        {
            var lastEngineIndex = GetLastEngineIndex();
            var stopAction = MultiEngineUtils.CreateAllEnginesSeriesAction(
                _multiReelEngine.ReelEngines,
                i => GetEngineStopAction(i, lastEngineIndex));

            // Landing animators receive the current and previous responses before the stop action
            // starts, so the AddLandingAnimation steps run with this spin's data.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous,
                _landingAnimators);

            SetSmartFakeReelsActive(isActive: true);
            await _framePulse.StartActionSafeAsync(stopAction, token);
            // Reached only after StartActionSafeAsync completes, so smart fake reels stay on for
            // the whole stop sequence.
            SetSmartFakeReelsActive(isActive: false);
        }
    }
}
