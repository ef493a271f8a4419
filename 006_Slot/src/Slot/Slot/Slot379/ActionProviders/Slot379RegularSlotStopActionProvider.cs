/*
 * Builds the action sequence that stops the reel engines once a spin response is known. GetAction
 * first feeds the current and previous responses to the landing animators. It then groups engine
 * indexes by view reel, lets the sticky-icon provider remove engines in free spins, and passes the
 * groups to CreateAllEnginesStop. That method walks the groups reel by reel, putting a delay
 * before each group's stop step from GetStopReelsAction and, outside free spins, an anticipator
 * start and stop around it. At the end it may fade the start-spin sound. GetStopReelsAction stops
 * all engines of one group in parallel, on the reels the response holder provides.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame;
using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders
{
    public class Slot379RegularSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Value given to DelayAction before a group stops when its view reel has no anticipation.
        /// </summary>
        private const int DelayPerReelStop = 300;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly IResponseCondition<SpinResponse> _isFreeSpinsStartCondition;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly Slot379AnticipatorHolder _anticipatorHolder;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly Slot379IconsConfig _iconsConfig;
        private readonly Slot379WalkingIconAnimationController _walkingIconAnimationController;

        public Slot379RegularSlotStopActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder,
            IList<ILandingAnimator> landingAnimators,
            ISlot355ParamsConfig paramsConfig,
            ISlotStateProvider slotStateProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot355ReelEngineHelper reelEngineHelper,
            IConditionProvider conditionProvider,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IAnticipationConfig anticipationConfig,
            Slot379AnticipatorHolder anticipatorHolder,
            Slot379IconsConfig iconsConfig,
            Slot379WalkingIconAnimationController walkingIconAnimationController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _landingAnimators = landingAnimators;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
            _reelEngineHelper = reelEngineHelper;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _anticipationConfig = anticipationConfig;
            _anticipatorHolder = anticipatorHolder;
            _iconsConfig = iconsConfig;
            _walkingIconAnimationController = walkingIconAnimationController;
            _isFreeSpinsStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsStart");
        }

        public AbstractIntervalAction GetAction()
        {
            // Runs before the stop order is built, so the landing animators receive the new
            // response before any stop action exists.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            // One group per view reel from 0 to ReelCount - 1, each holding the engine indexes the
            // helper maps to that reel; with ReelCount = 5 there are five groups.
            var stopOrder = Enumerable.Range(0, _paramsConfig.ReelCount)
                .Select(reelIndex => _reelEngineHelper.GetEngineIndexes(reelIndex).ToList()).ToList();

            if (_slotStateProvider.IsFreespins)
            {
                // In free spins the sticky-icon provider returns a rewritten set of groups with
                // some engines removed.
                stopOrder = _slot379StickyIconsProvider.RemoveEnginesWithScatOnFreeSpins(stopOrder);
            }

            var actions = CreateAllEnginesStop(stopOrder, DelayPerReelStop);

            return actions.Count > 0
                ? (AbstractIntervalAction)new SeriesAction(actions)
                : new EmptyIntervalAction(0f);
        }

        private List<AbstractIntervalAction> CreateAllEnginesStop(List<List<int>> ordering, int delayPerReelStop)
        {
            var actions = new List<AbstractIntervalAction>();
            var actionsAfterStop = new List<AbstractIntervalAction>();

            foreach (var subOrdering in ordering)
            {
                // FirstOrDefault yields 0 for an empty group, so an emptied group counts as view
                // reel 0. For example, a first engine of 7 gives 7 % 5 = 2.
                int index = subOrdering.FirstOrDefault() % 5; // index of view reel [0...4]
                // Anticipation is never used in free spins, whatever the holder reports.
                bool needAnticipation = !_slotStateProvider.IsFreespins && _anticipatorHolder.HasAnticipation(index);

                if (needAnticipation)
                {
                    // The anticipator start goes before the delay; its stop is held back until
                    // after this group's stop step.
                    actions.Add(_anticipatorHolder.GetStartAnticipatorAsyncAction(index));
                    actionsAfterStop.Add(_anticipatorHolder.GetStopAnticipatorAction());
                }

                // With anticipation, the wait is the configured anticipation duration instead of
                // DelayPerReelStop.
                actions.Add(new DelayAction(needAnticipation ? _anticipationConfig.Duration : delayPerReelStop));
                actions.Add(GetStopReelsAction(subOrdering));
                // Appending and then clearing ties each anticipator stop to the group that started
                // it, so it never carries over to the next reel.
                actions.AddRange(actionsAfterStop);
                actionsAfterStop.Clear();
            }

            // The start-spin sound is faded in manual play outside free spins, or when the
            // free-spins-start condition holds for the current and previous responses. In
            // autospins or ongoing free spins no fade is added.
            if ((!_slotStateProvider.IsAutospins && !_slotStateProvider.IsFreespins) || _isFreeSpinsStartCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                actions.Add(new FadeStopSoundAction(_soundModel.GetStartSpinSound()));
            }

            return actions;
        }

        /// <summary>
        /// Each engine in the group gets its own stop chain, and the chains are combined in one
        /// ParallelInterval.
        /// </summary>
        private AbstractIntervalAction GetStopReelsAction(List<int> stopReels)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var engineIndex in stopReels)
            {
                var action =
                    new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel)
                        .AddSingleReelStopAction(0, (rb, index) => rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][0]).AddWaitReelStop().AddStopAllAnticipations())
                        .AddCustomIf(new FuncIntervalAction(() => _walkingIconAnimationController.StopSuperFreeSpinAnticipationSound(), true),
                            () => GetViewReelsEmptyIcons().Count <= 1)
                        .AddWaitSlotStop().Build();
                actions.Add(action);
            }
            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Searches the current response for the configured empty icon, as the start provider does.
        /// </summary>
        private List<IconIndex> GetViewReelsEmptyIcons()
        {
            var emptyIndex = _iconsConfig.EmptyIcon;
            var emptySub = _responseProvider.Current.FindIcons(emptyIndex);

            return emptySub.ToList();
        }
    }
}
