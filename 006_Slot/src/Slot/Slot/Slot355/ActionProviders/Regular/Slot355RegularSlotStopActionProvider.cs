/*
 * Builds the action that stops the regular reel engines column by column once the spin response is
 * known. GetAction first passes the current and previous responses to the landing animators, then
 * asks Slot355ReelEngineHelper for the engine indexes belonging to each of five columns.
 * CreateAllEnginesStop walks those groups in order. For each group it adds an optional
 * anticipation start, a wait, a parallel stop of every engine in the group and then the matching
 * anticipation stop. At the end it fades the spin sound unless autospins and free spins are both
 * active and the free spins start condition is not met.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Anticipation;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot355.ActionProviders
{
    internal class Slot355RegularSlotStopActionProvider: ISlotActionProvider
    {
        /// <summary>
        /// Wait before a column stops when that column has no anticipation; when it has one, the
        /// anticipation config's Duration is used instead.
        /// </summary>
        private const int DelayPerReelStop = 600;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot355AnticipatorHolder _anticipatorHolder;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly IResponseCondition<SpinResponse> _isFreeSpinsStartCondition;

        public Slot355RegularSlotStopActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder,
            IList<ILandingAnimator> landingAnimators,
            IAnticipationConfig anticipationConfig,
            ISlotStateProvider slotStateProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot355AnticipatorHolder anticipatorHolder,
            Slot355ReelEngineHelper reelEngineHelper,
            IConditionProvider conditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _landingAnimators = landingAnimators;
            _anticipationConfig = anticipationConfig;
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
            _anticipatorHolder = anticipatorHolder;
            _reelEngineHelper = reelEngineHelper;
            // The condition is looked up by name once, here, and then evaluated against the
            // current and previous responses each time stop actions are built.
            _isFreeSpinsStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsStart");
        }

        public AbstractIntervalAction GetAction()
        {
            // This runs during GetAction, before any stop action is built or played.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            // Produces five groups, one for each column 0 to 4, each holding the engine indexes
            // the helper returns for that column.
            var ordering = Enumerable.Range(0, 5)
                .Select(reelIndex => _reelEngineHelper.GetEngineIndexes(reelIndex).ToList())
                .ToList();
            var actions = CreateAllEnginesStop(ordering, DelayPerReelStop);

            if (actions.Count > 0)
            {
                return new SeriesAction(actions);
            }

            return new EmptyIntervalAction();
        }

        private List<AbstractIntervalAction> CreateAllEnginesStop(List<List<int>> ordering, int delayPerReelStop)
        {
            var actions = new List<AbstractIntervalAction>();
            var anticipatorStopActions = new List<AbstractIntervalAction>();
            foreach (var stopReels in ordering)
            {
                // The column is recovered from the group's first engine index modulo 5, so engine
                // 7 gives column 2. First throws if the helper returned no engines for a column.
                var reelIndex = stopReels.First() % 5;
                var hasAnticipation = _anticipatorHolder.HasAnticipation(reelIndex);
                if (hasAnticipation)
                {
                    // The anticipation start goes before the wait, so it is already running while
                    // the column's delay elapses.
                    actions.Add(_anticipatorHolder.GetStartAnticipatorAsyncAction(reelIndex));
                    anticipatorStopActions.Add(_anticipatorHolder.GetStopAnticipatorAction());
                }
                actions.Add(new DelayAction(hasAnticipation ? _anticipationConfig.Duration : delayPerReelStop));
                actions.Add(GetStopReelsAction(stopReels));
                // The anticipation stop is added right after this column's stop action. Clearing
                // the list afterwards keeps it from being added again for later columns, so the
                // list never holds more than one stop at a time.
                actions.AddRange(anticipatorStopActions);
                anticipatorStopActions.Clear();
            }
            // The fade is skipped only when autospins and free spins are both active and the
            // response is not a free spins start. Manual spins, regular autospins and the spin
            // that starts free spins all fade the sound.
            if (!_slotStateProvider.IsAutospins || !_slotStateProvider.IsFreespins ||
                _isFreeSpinsStartCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                actions.Add(new FadeStopSoundAction(_soundModel.GetStartSpinSound()));
            }
            return actions;
        }
        /// <summary>
        /// Stops every engine of one column together. Each engine's builder adds its reel stop
        /// sound and stops reel 0 on the first entry of that engine's SubViewReels from the
        /// response holder. It then waits for the reel to stop and then for the whole slot.
        /// </summary>
        private AbstractIntervalAction GetStopReelsAction(List<int> stopReels)
        {
            var engines = new List<AbstractIntervalAction>();
            foreach (var engineIndex in stopReels)
            {
                var action = new SlotStopActionBuilder(
                        _multiReelEngine.ReelEngines[engineIndex],
                        _soundModel,
                        BuildType.Fast)
                    .AddReelStopSound()
                    .AddSingleReelStopAction(0, (rb, index) =>
                    {
                        rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][0])
                            .AddWaitReelStop();
                    }, BuildType.Regular)
                    .AddWaitSlotStop()
                    .Build();
                engines.Add(action);
            }

            return new ParallelInterval(engines);
        }
    }
}
