/*
 * Builds the reel-stop animation sequence for this slot. GetAction uses a SlotStopActionBuilder to
 * chain, for each reel, anticipation, landing animation, the reel stop and optional extra waits,
 * then waits for the whole slot to stop. Each reel's stop symbols come from the current spin
 * response's ViewReels, indexed by reel. After all reels stop, scatter pots are refreshed only
 * during free spins, and the stop sound is faded only outside autospins. LastReelDelayCondition
 * and GetDelay together decide whether the last reel gets an extra pause during re-spins.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;


namespace TelmeRia.Slot.Slot.Slot349.ActionProviders
{
    public class Slot349RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Index of the final reel; both the long anticipation pause and the re-spin pause apply
        /// only to this reel.
        /// </summary>
        private const int LastReelId = 4;
        private const int LandingDelay = 100;
        private const int AnticipationDelay = 1000;
        private const int RegularDelay = 400;

        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private readonly Slot349FreeSpinScatsController _scatsController;

        private readonly Slot349Config _config;

        public Slot349RegularStopActionProvider(
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider,
            IAnticipationProvider anticipationProvider,
            IStageHolder stageHolder,
            Slot349FreeSpinScatsController scatsController,
            Slot349Config config)
        {
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _scatsController = scatsController;
            _config = config;
        }

        /// <summary>
        /// Each call builds a new action rather than reusing an earlier one.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction();
        }

        private AbstractIntervalAction CreateSlotStopAction()
        {
            var builder = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Corotine)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // Steps for each reel: start anticipation, optionally wait AnticipationDelay,
                    // wait LandingDelay, play the landing animation, set the reel's stop symbols,
                    // optionally wait GetDelay(), wait for the reel to finish, then stop every
                    // anticipation.
                    rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                      .AddDelayIf(AnticipationDelay, () =>
                      {
                          // The long pause is added only for reel 4, and only when the
                          // anticipation provider reports anticipation for it; for reels 0 to 3
                          // this is always false.
                          return _anticipationProvider.HasAnticipation(reelIndex) && reelIndex == LastReelId;
                      })
                      .AddDelay(LandingDelay)
                      .AddLandingAnimation(_landingAnimators, 0)
                      .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                      .AddDelayIf(GetDelay(), () =>
                       {
                           return LastReelDelayCondition(reelIndex);
                       })
                      .AddWaitReelStop()
                      .AddStopAllAnticipations();
                }, BuildType.Corotine)
                .AddWaitSlotStop()
                .AddCustomIf(new LazyTaskAction(token => _scatsController.UpdateScatterPotsAsync(token), _stageHolder.CurrentStage.StageCancellationToken),
                    () => _slotStateProvider.IsFreespins);

            // IsAutospins is read once while building, so the fade is either part of the whole
            // action or left out of it.
            if (!_slotStateProvider.IsAutospins)
            {
                builder.AddFadeSlotStopSound();
            }
            
            return builder.Build();
        }

        private int GetDelay()
        {
            return LastReelDelayCondition(LastReelId) ? AnticipationDelay : RegularDelay;
        }
        
        /// <summary>
        /// True only for reel 4 during a re-spin (ReSpinCount above 0) whose last ViewReels column
        /// holds a multiplier-pot or cash icon. The &amp;&amp; operators short-circuit, so Last()
        /// on ViewReels is reached only in that case. Example: reel 4, ReSpinCount 1 and a last
        /// column with one cash icon give true; the same column with ReSpinCount 0 gives false.
        /// </summary>
        private bool LastReelDelayCondition(int reelIndex)
        {
            return reelIndex == LastReelId && _responseProvider.Current.ReSpinCount > 0
                   && _responseProvider.Current.ViewReels.Last()
                       .Any(i => _config.Icons.MultiplierPotIcons.Contains(i) || _config.Icons.CashIcons.Contains(i));
        }
    }
}
