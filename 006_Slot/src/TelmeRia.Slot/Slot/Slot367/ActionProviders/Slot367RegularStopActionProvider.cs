/*
 * Builds the stop sequence for a regular spin on one reel engine. It first refuses to build when
 * the stage is cancelled or no view reels exist. It then runs the precog action, a stop sound, and
 * a series of per-reel steps: start anticipation, an optional anticipation delay, a reel stop, and
 * a fixed delay. When the next reel is the anticipated reel, it waits for the reel to stop. It
 * then waits for the whole slot to stop, and fades the stop sound only outside autospins.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot367.Features;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot367.ActionProviders
{
    public class Slot367RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Only reel index 3 can make the previous reel wait for its own stop before the sequence
        /// moves on.
        /// </summary>
        private const int AnticipatedReel = 3;
        private const int Offset = 1;
        /// <summary>
        /// Fixed delay after every reel stop is issued, in the units the action builder uses.
        /// </summary>
        private const int DelayStop = 500;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        private readonly Slot367PrecogController _precogController;

        public Slot367RegularStopActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider,
            IAnticipationProvider anticipationProvider,
            IAnticipationConfig anticipationConfig,
            IStageHolder stageHolder,
            Slot367PrecogController precogController)
        {
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _anticipationProvider = anticipationProvider;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _precogController = precogController;
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction();
        }

        private AbstractIntervalAction CreateSlotStopAction()
        {
            // Throws rather than returning an empty action, so the caller must handle
            // OperationCanceledException when a stage is cancelled or the response has no view
            // reels.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested ||
                _responseProvider.Current?.ViewReels == null)
            {
                throw new OperationCanceledException();
            }

            var actionBuilder = new SlotStopActionBuilder(_reelEngine, _soundModel,
                BuildType.Series);

            actionBuilder.AddCustom(_precogController.GetAction())
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddDelay(DelayStop)
                        .AddCustomIf(new WaitForReelStop(_reelEngine, reelIndex), () => NextReelHasAnticipation(reelIndex))
                        .AddStopAllAnticipations(),
                    BuildType.Series)
                .AddWaitSlotStop();

            if (!_slotStateProvider.IsAutospins)
            {
                actionBuilder.AddFadeSlotStopSound();
            }

            return actionBuilder.Build();
        }

        private bool NextReelHasAnticipation(int reelIndex)
        {
            var next = reelIndex + 1;
            // For reelIndex 2, next is 3 and the provider is asked about reel 3. For reelIndex 0,
            // next is 1 and the result is false without asking.
            return next == AnticipatedReel && _anticipationProvider.HasAnticipation(next);
        }
    }
}
