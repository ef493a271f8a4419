/*
 * Builds the action sequence that plays while the reels come to a stop after a spin. Each reel is
 * stopped on the reel row from the current spin response, with anticipation handling wrapped
 * around it: the character's anticipation animation, a wait, and a choice between a fixed delay
 * and waiting for the reel to stop. Anticipation is read from two providers, and a reel counts as
 * anticipated if either reports it. After the last reel, a start-spin sound action runs outside
 * free spins, and the character's anticipation animation is stopped.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot321.Anticipation;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using TelmeRia.Slot.Slot.Slot321.ReelHighlighter;
using TelmeRia.Slot.Slot.Slot321.Wheel;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321
{
    class Slot321SlotStopActionProvider : ISlotActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// The two providers are combined with a logical OR in the anticipation checks below; only
        /// the free-spins one is passed to AddStartAnticipation.
        /// </summary>
        private readonly IAnticipationProvider _freeSpinsAnticipationProvider;
        private readonly IAnticipationProvider _cashFallsAnticipationProvider;
        private readonly Slot321MainConfig _slotConfig;
        private readonly ISlotStateProvider _stateProvider;
        private readonly Slot321FooterController _footerController;
        private readonly Slot321CharacterController _characterController;
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;
        private readonly Slot321ReelHighlighterController _reelHighlighter;
        private readonly Slot321AnticipatorHolder _anticipatorHolder;

        public Slot321SlotStopActionProvider(
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IAnticipationConfig anticipationConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IAnticipationProvider freeSpinsAnticipationProvider,
            IAnticipationProvider cashFallsAnticipationProvider,
            Slot321MainConfig slotConfig,
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder,
            Slot321FooterController footerController,
            Slot321CharacterController characterController,
            Slot321ProgressiveByBetUtils progressiveByBetUtils,
            Slot321ReelHighlighterController reelHighlighter,
            Slot321AnticipatorHolder anticipatorHolder)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _freeSpinsAnticipationProvider = freeSpinsAnticipationProvider;
            _cashFallsAnticipationProvider = cashFallsAnticipationProvider;
            _slotConfig = slotConfig;
            _stateProvider = stateProvider;
            _footerController = footerController;
            _characterController = characterController;
            _progressiveByBetUtils = progressiveByBetUtils;
            _reelHighlighter = reelHighlighter;
            _anticipatorHolder = anticipatorHolder;
        }

        /// <summary>
        /// Builds a fresh chain on each call. GetSoundAction() is called here, so the autospin
        /// check and the free-spins check are made when the chain is built. The stage cancellation
        /// token for the final LazyTaskAction is also read when this method runs.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Shuffle)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                {
                    // Per-reel steps, in order: start anticipation, then the character animation
                    // and the configured anticipation wait if this reel is anticipated, then stop
                    // the reel on its row of the response's ViewReels.
                    rb.AddStartAnticipation(_freeSpinsAnticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                    .AddCustomIf(GetKokoAnticipationStartAction(), () => HasAnyAnticipationOnReel(index))
                        .AddDelayIf(_anticipationConfig.Duration, () => HasAnyAnticipationOnReel(index))
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddDelayIf(_slotConfig.AnticipationConfig.ReelStopDelay, () => index + 1 < _reelEngine.ReelConfig.ReelCount && !HasAnyAnticipationOnReel(index + 1))
                        .AddWaitReelStopIf(() => index + 1 < _reelEngine.ReelConfig.ReelCount && HasAnyAnticipationOnReel(index + 1))
                        .AddCustom(GetStopCashFallAnticipationReelAction(index))
                        .AddStopAllAnticipations()
                        .AddCustomIf(GetHighlightOnReelAction(index), () => ReelIsFullWithSticky(index));
                }, BuildType.Shuffle)
                .AddWaitSlotStop()
                .AddCustomIf(GetSoundAction(), () => !_stateProvider.IsFreespins)
                .AddCustom(new LazyTaskAction(KokoAnticipationStopAsync, _stageHolder.CurrentStage.StageCancellationToken))
                .Build();
        }

        /// <summary>
        /// True only during free spins, and only when the progressive-by-bet utilities report the
        /// reel as full of sticky icons.
        /// </summary>
        private bool ReelIsFullWithSticky(int index)
        {
            return _stateProvider.IsFreespins && _progressiveByBetUtils.IsFullWithSticky(index);
        }

        /// <summary>
        /// The action starts the highlight but does not await the task ShowAsync returns, so the
        /// action completes as soon as the highlight has started.
        /// </summary>
        private AbstractIntervalAction GetHighlightOnReelAction(int index)
        {
            return new FuncIntervalAction(() =>
            {
                _reelHighlighter.ShowAsync(index, _stageHolder.CurrentStage.StageCancellationToken);
            }, isCritical: true);
        }

        /// <summary>
        /// True when either provider's anticipation result for the reel is successful.
        /// </summary>
        private bool HasWonAnyAnticipationOnReel(int index)
        {
            return _freeSpinsAnticipationProvider.GetAnticipationResult(index).IsAnticipationSuccessful || _cashFallsAnticipationProvider.GetAnticipationResult(index).IsAnticipationSuccessful;
        }

        /// <summary>
        /// Checks only whether an anticipation exists on the reel, not whether it succeeded; both
        /// providers are queried with the same reel index.
        /// </summary>
        private bool HasAnyAnticipationOnReel(int index)
        {
            return _freeSpinsAnticipationProvider.HasAnticipation(index) || _cashFallsAnticipationProvider.HasAnticipation(index);
        }

        /// <summary>
        /// Wraps the anticipator stop for a single reel in a critical action, so it can be placed
        /// in the per-reel chain.
        /// </summary>
        private AbstractIntervalAction GetStopCashFallAnticipationReelAction(int index)
        {
            return new FuncIntervalAction(() =>
            {
                _anticipatorHolder.StopAnticipator(index);
            },
            isCritical: true);
        }        

        /// <summary>
        /// During autospins the start-spin sound is played again. Otherwise it is faded out and
        /// stopped.
        /// </summary>
        private BaseSoundAction GetSoundAction()
        {
            if (_stateProvider.IsAutospins)
            {
                return new PlaySoundAction(_soundModel.GetStartSpinSound());
            }

            return new FadeStopSoundAction(_soundModel.GetStartSpinSound());
        }

        /// <summary>
        /// Wraps the footer's DisableSpin call in a critical action.
        /// </summary>
        private AbstractIntervalAction DisableFooterAction()
        {
            return new FuncIntervalAction(() =>
            {
                _footerController.DisableSpin();
            }, isCritical: true);
        }

        /// <summary>
        /// TryStartAnimation is called synchronously inside the action; the action does not wait
        /// for any animation to finish.
        /// </summary>
        private AbstractIntervalAction GetKokoAnticipationStartAction()
        {
            return new FuncIntervalAction(() =>
            {
                _characterController.TryStartAnticipationAnimation();
            },
            isCritical: true);
        }

        /// <summary>
        /// Uses the current stage's cancellation token rather than the token that LazyTaskAction
        /// passes in.
        /// </summary>
        private Task KokoAnticipationStopAsync(CancellationToken token)
        {
            return _characterController.TryStopAnticipationAnimationAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
