/*
 * Drives the per-reel wild progress counters for the current bet. It reads badge counts per reel
 * from the spin response, or from the start-game response when there is no spin response yet. When
 * the bet changes it sets the counters to those values at once; after a spin it animates them
 * upward, one step per icon. The entry used as the "previous" baseline serves as a running tally
 * and is incremented in place while animations are built, so the later highlight reset reads the
 * updated counts. Footer controls are disabled during the animated path and re-enabled afterwards
 * unless autospins are running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot309;
using TelmeRia.Slot.Slot.Slot309.Progress;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Model;
using XLog;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    public class Slot376SpinReelProgressController : Slot309SpinReelProgressController
    {
        /// <summary>
        /// "reset" is posted after "on" to settle a reel at the maximum, while the transition event
        /// plays the turn-on animation when a reel reaches the maximum.
        /// </summary>
        private const string WildHighlightResetState = "reset";
        private const string WildHighlightActivateState = "transition_from_off_to_on";

        protected static Logger Log = LogManager.Default.GetLogger(nameof(Slot376SpinReelProgressController));

        /// <summary>
        /// Built on first use, once the scene exists; nodes matching the highlight pattern are
        /// sorted by Id and the list index is used as the reel number, so Id order decides which
        /// node a reel controls.
        /// </summary>
        private readonly Lazy<List<ControlNode>> _progressiveWildHighlightObject;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot376MaasSpinModel> _spinResponseProvider;
        private readonly Slot376ProgressiveConfig _progressiveConfig;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot376SpinReelProgressController(
            ISlotSceneProvider slotSceneProvider,
            IResponseProvider<SpinResponse> responseProvider, 
            Slot309ByBetProgressStateProvider byBetProgressStateProvider, 
            IFramePulse framePulse, 
            IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot376MaasSpinModel> spinResponseProvider, 
            Slot376ProgressiveConfig progressiveConfig, 
            ISpinStopFooter footer, 
            ISlotStateProvider slotStateProvider)
            : base(slotSceneProvider, responseProvider, byBetProgressStateProvider)
        {
            _framePulse = framePulse;
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
            _progressiveConfig = progressiveConfig;
            _footer = footer;
            _slotStateProvider = slotStateProvider;
            _progressiveWildHighlightObject = new Lazy<List<ControlNode>>(() => slotSceneProvider.SlotScene.FindAllByPattern<ControlNode>("reel_{0}_highlight")
                .OrderBy(i => i.Id).ToList());
        }
        /// <summary>
        /// Each entry in progressIcons adds one step to its reel; bet picks the per-bet entry by
        /// exact equality. Exceptions other than cancellation inside the animated path reach the
        /// outer handler and are only logged.
        /// </summary>
        public override async Task SetReelsByBetProgressAsync(IList<IconIndex> progressIcons, double bet, bool isBetChanged, bool isCompleted, CancellationToken token)
        {
            try
            {
                // Current spin data takes priority; with neither source available nothing is shown
                // and the footer is left untouched.
                var wildReelsByBetInfos = _spinResponseProvider.Current?.WildReelsByBet?.WildReelsByBetInfos
                    ?? _startGameResponseProvider.Current.WildReelsByBet?.WildReelsByBetInfos;

                if (wildReelsByBetInfos == null)
                {
                    return;
                }

                var wildReelByBet = wildReelsByBetInfos.FirstOrDefault(i => i.Bet == bet);

                // Baseline to count up from: previous spin, then start-game, then a new entry
                // built from this bet. If no entry matches the bet, the baseline is null and the
                // loop below adds no animations.
                var previousWildReelByBet = (
                    _spinResponseProvider.Previous?.WildReelsByBet?.WildReelsByBetInfos
                    ?? _startGameResponseProvider.Current.WildReelsByBet?.WildReelsByBetInfos
                    ?? new List<Slot376BetProgressionInfo> { new Slot376BetProgressionInfo(bet) }
                )?.FirstOrDefault(i => i.Bet == bet);

                // A bet change shows the stored values at once with no fly animations, and reels
                // at the maximum go straight to their settled highlight.
                if (isBetChanged)
                {
                    ResetByBetProgress();

                    wildReelByBet?.Badges.ForEach(i => SetReelsProgress(i.Key, i.Value, true));
                    ResetReelsHighlightAnimations(wildReelByBet
                        ?.Badges.Where(x => x.Value == _progressiveConfig.MaxProgression)
                        .Select(x => x.Key).ToList());
                }
                else
                {
                    try
                    {
                        _footer?.EnableControls(false);

                        var animations = new List<AbstractIntervalAction>();
                        var isReelHighlighted = false;

                        // On the first spin of a collection cycle outside free spins, the current
                        // entry itself becomes the baseline and its badges are zeroed, so every
                        // icon animates up from zero; this writes into the current response's
                        // entry object.
                        if (wildReelByBet?.CurrentSpin == 1 && _spinResponseProvider.Current != null 
                                                            && !_slotStateProvider.IsFreespins)
                        {
                            previousWildReelByBet = wildReelByBet;
                            ResetCollectionProgress(previousWildReelByBet);
                        }

                        foreach (var progressIcon in progressIcons)
                        {
                            var runAnimations = new List<AbstractIntervalAction>();

                            // Read inside the loop because badges are incremented below, so icons
                            // on the same reel stack. Example with MaxProgression 3 and badge 1:
                            // the first icon animates to 2, the second to 3 and highlights the
                            // reel, and a third is skipped. A reel missing from Badges throws and
                            // ends in the outer catch.
                            var previousValue = previousWildReelByBet != null 
                                ? previousWildReelByBet.Badges[progressIcon.Reel] : 0;

                            // Reels already at the maximum get no fly or counter animation.
                            if (previousWildReelByBet != null && previousValue != _progressiveConfig.MaxProgression)
                            {
                                runAnimations.Add(StartFlyAnimations(progressIcon.Reel, progressIcon.Line));
                                runAnimations.Add(StartReelsProgressAnimations(progressIcon.Reel, previousWildReelByBet.Badges[progressIcon.Reel] + 1, false));

                                // Only the step that reaches the maximum triggers the turn-on
                                // highlight.
                                if (previousValue == _progressiveConfig.MaxProgression - 1)
                                {
                                    runAnimations.Add(new FuncIntervalAction(() => HighlightReel(progressIcon.Reel)));
                                    isReelHighlighted = true;
                                }
                                // Each icon's fly, counter and highlight actions run together, and
                                // all icons' groups also run in parallel below.
                                animations.Add(new ParallelInterval(runAnimations));

                                previousWildReelByBet.Badges[progressIcon.Reel]++;
                            }
                        }
                        
                        if (animations.Count != 0)
                        {
                            // Awaiting with the token lets cancellation jump to the catch that
                            // settles the highlights.
                            await _framePulse.StartActionSafeAsync(new ParallelInterval(animations), token).WithCancellation(token);
                        }

                        // Runs only after the turn-on animations have been awaited, then moves
                        // every reel at the maximum, including ones that were already full, to its
                        // settled highlight state.
                        if (isReelHighlighted)
                        {
                            await _framePulse.StartActionSafeAsync(
                                new ParallelInterval(
                                    new FuncIntervalAction(
                                        () => ResetReelsHighlightAnimations(
                                            previousWildReelByBet.Badges
                                                .Where(x => x.Value == _progressiveConfig.MaxProgression).Select(x => x.Key).ToList()))),
                                token);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // On cancellation the highlights are settled immediately from the badges
                        // counted so far.
                        ResetReelsHighlightAnimations(previousWildReelByBet.Badges
                            .Where(x => x.Value == _progressiveConfig.MaxProgression)
                            .Select(x => x.Key).ToList());
                    }
                }

                // Controls stay disabled during autospins; the bet-change path never disabled
                // them, so here it only enables.
                if (!_slotStateProvider.IsAutospins)
                {
                    _footer?.EnableControls(true);
                }
            }
            catch(Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Hides or shows the whole progress display by posting to the base class's progress
        /// object.
        /// </summary>
        public void HideReelProgress()
        {
            ReelProgressObject.Value.PostStateMachineEvent("hide");
        }

        public void ShowReelProgress()
        {
            ReelProgressObject.Value.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Keys are copied to a list first, so the dictionary is written only after key enumeration
        /// has finished.
        /// </summary>
        private static void ResetCollectionProgress(Slot376BetProgressionInfo previousBetProgress)
        {
            previousBetProgress.Badges.Keys.ToList().ForEach(x => previousBetProgress.Badges[x] = 0);
        }

        /// <summary>
        /// Returns a no-op when the counter already sits in the static form of the target state, so
        /// the state is not replayed. isBetChanged picks the static state instead of the animated
        /// one. The state name is resolved now, but the event is posted only when the action runs.
        /// </summary>
        private AbstractIntervalAction StartReelsProgressAnimations(int reel, int value, bool isBetChanged)
        {
            var state = ByBetProgressStateProvider.GetProgressState(value);
            var isSteady = state + "_static";
            var resultStateName = isBetChanged ? isSteady : state;
            var itemObject = ReelProgressCounterObjectList.Value[reel];

            return itemObject.GetCurrentStateId() == isSteady
                ? new EmptyIntervalAction()
                : new FuncIntervalAction(() => itemObject.PostStateMachineEvent(resultStateName));
        }

        private AbstractIntervalAction StartFlyAnimations(int reel, int line)
        {
            // The star node is looked up by reel and line when the action is built; its event is
            // posted only when the action runs.
            var starsFlyObject = StarsFlyObject.Value.FindById<ControlNode>($"star_fly_{reel}_{line}");
            return new FuncIntervalAction(() => starsFlyObject.PostStateMachineEvent("anim"));
        }

        /// <summary>
        /// Posting "on" before the reset event puts each listed reel into its settled lit state; a
        /// null list, as produced when no entry matched the bet, does nothing.
        /// </summary>
        private void ResetReelsHighlightAnimations(List<int> reels)
        {
            if (reels == null) return;
            
            foreach (var reel in reels)
            {
                _progressiveWildHighlightObject.Value[reel].PostStateMachineEvent("on");
                _progressiveWildHighlightObject.Value[reel].PostStateMachineEvent(WildHighlightResetState);
            }
        }

        private void HighlightReel(int reel)
        {
            _progressiveWildHighlightObject.Value[reel].PostStateMachineEvent(WildHighlightActivateState);
        }
    }
}
