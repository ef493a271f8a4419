/*
 * Builds the reel-stop sequence for a regular spin from the current spin response. The sequence
 * first runs the precog controller's action. If cash icons are on the result reels, a fixed delay
 * follows. Then a stop sound plays and each reel is stopped with its own anticipation handling,
 * and the sequence waits for the whole slot to stop. The stop-sound fade is added only outside
 * autospins. The cash-icon check reads the current response while GetAction builds the sequence,
 * so GetAction must be called after the current response is set.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Features.Precog;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot377.ActionProviders
{
    public class Slot377RegularStopActionProvider
        : ISlotActionProvider
    {
        /// <summary>
        /// Only reel index 3 can make the reel before it wait for a full stop, through
        /// NextReelHasAnticipation.
        /// </summary>
        private const int AnticipatedReel = 3;
        
        private const int Offset = 1;

        /// <summary>
        /// DelayStop is the pause after each reel's stop command. FakeReelsDelay is the extra wait
        /// added when cash icons are present.
        /// </summary>
        private const int DelayStop = 350;
        private const int FakeReelsDelay = 750;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly Slot377PrecogController _precogController;

        public Slot377RegularStopActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider,
            IAnticipationProvider anticipationProvider,
            IAnticipationConfig anticipationConfig,
            IStageHolder stageHolder,
            Slot377IconsConfig iconsConfig,
            Slot377PrecogController precogController)
        {
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _anticipationProvider = anticipationProvider;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _iconsConfig = iconsConfig;
            _precogController = precogController;
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction();
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction()
        {
            var builder = new SlotStopActionBuilder(_reelEngine, _soundModel)
                .AddCustom(_precogController.GetAction())
                .AddCustom(AddCashIconsFakeReelsDelay())
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // For each reel: start anticipation, which is cancelled with the current
                    // stage. Hold for the configured anticipation duration if this reel is
                    // anticipated. Stop the reel on the response's symbols for its index, then
                    // pause. If the next reel is the anticipated reel 3, wait until this reel has
                    // fully stopped. Finally, clear all anticipations.
                    rb
                        .AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(_anticipationConfig.Duration, () => _anticipationProvider.HasAnticipation(reelIndex))
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddDelay(DelayStop)
                        .AddCustomIf(new WaitForReelStop(_reelEngine, reelIndex), () => NextReelHasAnticipation(reelIndex))
                        .AddStopAllAnticipations();
                })
                .AddWaitSlotStop();

            // During autospins the stop sound is not faded.
            if (!_slotStateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }
            
            return builder.Build();
        }

        /// <summary>
        /// Добавляет задержку для того, чтобы дать возможность проиграть picture sculpture на кэш иконках.
        /// </summary>
        private AbstractIntervalAction AddCashIconsFakeReelsDelay()
        {
            // A single cash icon id anywhere on the view reels is enough to add the delay.
            // Otherwise an empty action takes its place, so the sequence keeps the same steps.
            var hasCashIcons = _responseProvider.Current.ViewReels.Find(_iconsConfig.CashIconIds).Any();
            return hasCashIcons
                ? (AbstractIntervalAction) new DelayAction(FakeReelsDelay)
                : new EmptyIntervalAction();
        }

        private bool NextReelHasAnticipation(int reelIndex)
        {
            // Example: for reelIndex 2, nextReelIndex is 3, so the wait applies only if reel 3 has
            // anticipation. For reelIndex 3 the next index is 4, which never matches.
            var nextReelIndex = reelIndex + Offset;
            return nextReelIndex == AnticipatedReel && _anticipationProvider.HasAnticipation(nextReelIndex);
        }
    }
}
