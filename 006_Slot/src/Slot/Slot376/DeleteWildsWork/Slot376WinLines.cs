/*
 * Builds the win-line animations for this slot. The provider chooses by spin state. Outside free
 * spins and auto-spins it builds a regular action and passes it the keys of completed badges from
 * the current bet's wild-reel progress. Otherwise it builds a stock auto-spin action. The blink
 * actions start the icon animations, draw the lines, run a line blink timed by the icon
 * animations, then stop the icons and clear the lines, all as one series. When wild reel indexes
 * are supplied, the timing comes instead from the first icon that is not the first wild id and not
 * on one of those reels. The helper does this filtering and picks the most frequent drawable
 * index, and the sound action uses that index to choose the line's icon sound.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.ProgressiveWildBet;
using TelmeRia.Slot.Slot.Slot376.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace TelmeRia.Slot.Slot.Slot376.WinLines
{
    /// <summary>
    /// Registered for WinLineActionType.Normal. GetAction reads the current spin response and the
    /// slot state each time it is called, so every call reflects the latest spin.
    /// </summary>
    public class Slot376RegularWinLineActionProvider : ISlotActionProvider<WinLineActionType>
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IResponseProvider<Slot376MaasSpinModel> _slotSpinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineSlotParams _slotParams;
        private readonly IMultiEngineReelsLinesObject _linesRenderObject;
        private readonly SlotParamsFacade _paramsFacade;
        private readonly IGameConfig _gameConfig;
        private readonly ISlotStateProvider _slotState;
        private readonly IBetManagerProvider _betManagerProvider;
        public WinLineActionType ActionType => WinLineActionType.Normal;

        public Slot376RegularWinLineActionProvider(
            IResponseProvider<SpinResponse> spinResponseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineSlotParams slotParams,
            IMultiEngineReelsLinesObject linesRenderObject,
            SlotParamsFacade paramsFacade,
            IGameConfig gameConfig,
            ISlotStateProvider slotState,
            IResponseProvider<Slot376MaasSpinModel> slotSpinResponseProvider,
            IBetManagerProvider betManagerProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _slotParams = slotParams;
            _linesRenderObject = linesRenderObject;
            _paramsFacade = paramsFacade;
            _gameConfig = gameConfig;
            _slotState = slotState;
            _slotSpinResponseProvider = slotSpinResponseProvider; 
            _betManagerProvider = betManagerProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            // The regular action is used only when neither free spins nor auto-spins are running.
            // If either one is running, the auto-spin action is used instead.
            if (!_slotState.IsFreespins && !_slotState.IsAutospins)
            {
                return CreateRegularNoWinLineAnimation(_spinResponseProvider.Current);
            }

            return CreateAutoSpinsNoWinLineAnimation(_spinResponseProvider.Current);
        }

        private AbstractIntervalAction CreateRegularNoWinLineAnimation(SpinResponse response)
        {
            var activeEngineIndex = _multiReelEngine.GetActiveEngineIndex();
            List<int> completedBadges = new List<int>();
            // The bet manager's TotalFeatureValue is the value matched against each progress
            // entry's Bet.
            long currentBet = _betManagerProvider.BetManager.TotalFeatureValue;
            // Takes the first progress entry whose Bet is within 0.00001 of the current bet. If no
            // entry matches, completedBadges stays empty and the action gets no wild reel indexes.
            var currentBetInfo = _slotSpinResponseProvider.Current.WildReelsByBet.WildReelsByBetInfos
                .FirstOrDefault(b => Math.Abs(b.Bet - currentBet) < 0.00001f);
            if (currentBetInfo != null)
            {
                // Badges are collected only on the spin where CurrentSpin equals TotalSpins. Then
                // every badge whose value is 2 contributes its key. For example, with Badges {0:2,
                // 1:1, 3:2} the list becomes [0, 3].
                if (currentBetInfo.CurrentSpin == currentBetInfo.TotalSpins)
                {
                    foreach (var badge in currentBetInfo.Badges)
                    {
                        if (badge.Value == 2)
                        {
                            completedBadges.Add(badge.Key);
                        }
                    }
                }
            }

            // Each list argument is taken for the active engine index, so the reels, line model
            // and line renderer all belong to the same engine. "repeated" is passed as the
            // animation name.
            return new Slot376RegularSpinNoWinLineAction(
                _multiReelEngine.ReelEngines[activeEngineIndex],
                response.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _slotParams.MultiLineModels[activeEngineIndex],
                _linesRenderObject.MultiLinesRenderObjects[activeEngineIndex],
                GetRegularSpinConfig(),
                "repeated",
                _paramsFacade.WildIconIds.ToListOrSelf(),
                _paramsFacade.BonusIconIds.ToListOrSelf(),
                _paramsFacade.ScatterIconIds.ToListOrSelf(),
                _soundModel.GetWinSound(),
                wildReelIndexes: completedBadges
            );
        }

        private AbstractIntervalAction CreateAutoSpinsNoWinLineAnimation(SpinResponse response)
        {
            var activeEngineIndex = _multiReelEngine.GetActiveEngineIndex();
            // This path always uses RegularSpinConfig and passes no wild, bonus or scatter ids and
            // no wild reel indexes.
            return new AutoSpinNoWinLineAction(
                _multiReelEngine.ReelEngines[activeEngineIndex],
                response.ViewReels,
                _spinResponseProvider.Current.WinLines,
                _slotParams.MultiLineModels[activeEngineIndex],
                _linesRenderObject.MultiLinesRenderObjects[activeEngineIndex],
                _gameConfig.RegularSpinConfig,
                _soundModel.GetWinSound()
            );
        }

        /// <summary>
        /// The only caller runs when IsAutospins is false, so on that path this returns
        /// RegularSpinConfig.
        /// </summary>
        private ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
        }
    }

    /// <summary>
    /// A skippable single-line blink. When wild reel indexes are given, the blink time comes from
    /// the filtered icons rather than from the longest icon animation.
    /// </summary>
    internal class Slot376SingleLineBlinkAction : BaseAnimWinLineAction, ISkippableAction
    {
        protected readonly AnimationLinesDataItem _animationData;
        protected readonly string _singleAnimName;
        private readonly List<int> _wildReelIndexes;
        private readonly IEnumerable<int> _wildIcons;
        private readonly SLot376WinLineHelper _helper = new SLot376WinLineHelper();

        public Slot376SingleLineBlinkAction(IReelEngine engine,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            string singleAnimName = null,
            List<int> wildReelIndexes = null,
            IEnumerable<int> wildIcons = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation)
        {
            _animationData = animationData;
            _wildReelIndexes = wildReelIndexes;
            _wildIcons = wildIcons;
            // A null animation name becomes an empty string before it is passed to GetAnimation.
            _singleAnimName = singleAnimName ?? string.Empty;
        }

        protected override AbstractIntervalAction Build()
        {
            return CreateLineAnimation();
        }

        protected virtual AbstractIntervalAction CreateLineAnimation()
        {
            var animationActions = new List<AbstractIntervalAction>();
            var animationEndActions = new List<AbstractIntervalAction>();

            var animationDuration = 0f;
            // The blink's own length comes from the config's BlinkDuration and BlinkIterations. It
            // is wrapped in a timed action below only when an icon animation gives a positive
            // duration.
            AbstractIntervalAction lineBlink = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

            foreach (var item in _animationData.IconsBatch)
            {
                // Icons whose DrawableIndex is 1 are neither animated nor counted toward the
                // duration here.
                if (item.IsAnimated && item.DrawableIndex != 1)
                {
                    // Without wild reel indexes the result is the longest animation among the
                    // qualifying icons. For example, durations of 800 and 1200 give 1200.
                    animationDuration = Math.Max(animationDuration, Engine.IconModel.Icon(item.DrawableIndex, true).GetAnimation(_singleAnimName).DurationInMilliseconds);
                    if (_wildReelIndexes != null && _wildReelIndexes.Any())
                    {
                        // With wild reel indexes, each loop pass overwrites the running maximum
                        // with a value that does not depend on the current item. The final
                        // duration is therefore that of the first filtered icon. For example, if
                        // it lasts 800 while another icon lasts 1200, the result is 800.
                        animationDuration = CalculateNewAnimationDuration();
                    }
                    animationActions.Add(StartAnimationOnIcon(item.Reel, item.Line));
                    animationEndActions.Add(StopAnimationOnIcon(item.Reel, item.Line));
                }
            }

            animationActions.Add(base.AddDrawableLines(_animationData.LinesBatch));

            // A positive duration wraps the blink in a TimedIntervalAction of that many
            // milliseconds. A duration of zero, which happens when no icon qualifies or the filter
            // is empty, leaves the blink on its configured timing.
            animationActions.Add(
                animationDuration > 0
                    ? new TimedIntervalAction(lineBlink, animationDuration)
                    : (AbstractIntervalAction)lineBlink
            );

            // The stop actions come after the blink, so the icons animate for the whole blink. The
            // lines are cleared last.
            animationActions.AddRange(animationEndActions);

            animationActions.Add(new ClearLinesAction(LineRenderer));

            return new SeriesAction(animationActions);
        }

        /// <summary>
        /// Calculates the new animation duration.
        /// </summary>
        private float CalculateNewAnimationDuration()
        {
            var animationDuration = 0f;
            // The filter drops the first wild id and any icon on one of the given reels. If
            // nothing is left, the method returns 0 and the blink runs untimed.
            var icons = _helper.FilterIcons(_animationData, _wildIcons, _wildReelIndexes);

            if (icons.Count == 0)
            {
                return 0f;
            }
            // Only the first remaining icon is consulted, not the longest one.
            animationDuration = Engine.IconModel.Icon(icons[0].DrawableIndex, true)
                .GetAnimation(_singleAnimName).DurationInMilliseconds;
            return animationDuration;
        }

        public void Skip()
        {
            // Skipping ends the action at once, without the rest of the series.
            End();
        }
    }

    /// <summary>
    /// Uses the same series layout as Slot376SingleLineBlinkAction but has no wild reel handling.
    /// The blink time is always the longest animation among animated icons whose DrawableIndex is
    /// not 1.
    /// </summary>
    internal class Slot376SingleLineBlinkActionWithWildSound : SingleLineBlinkAction
    {
        public Slot376SingleLineBlinkActionWithWildSound(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, AnimationLinesDataItem animationData, string singleAnimName = null) : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
        }

        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var animationActions = new List<AbstractIntervalAction>();
            var animationEndActions = new List<AbstractIntervalAction>();

            var animationDuration = 0f;
            AbstractIntervalAction lineBlink = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

            foreach (var item in _animationData.IconsBatch)
            {
                if (item.IsAnimated && item.DrawableIndex != 1)
                {
                    var iconAnimation = Engine.IconModel.Icon(item.DrawableIndex, true).GetAnimation(_singleAnimName);
                    // Keeps a running maximum, the same as Math.Max. With durations of 500, 900
                    // and 700 the result is 900.
                    if (iconAnimation.DurationInMilliseconds > animationDuration)
                    {
                        animationDuration = iconAnimation.DurationInMilliseconds;
                    }
                    animationActions.Add(StartAnimationOnIcon(item.Reel, item.Line));
                    animationEndActions.Add(StopAnimationOnIcon(item.Reel, item.Line));
                }
            }

            animationActions.Add(base.AddDrawableLines(_animationData.LinesBatch));

            animationActions.Add(
                animationDuration > 0
                    ? new TimedIntervalAction(lineBlink, animationDuration)
                    : (AbstractIntervalAction)lineBlink
            );

            animationActions.AddRange(animationEndActions);

            animationActions.Add(new ClearLinesAction(LineRenderer));

            return new SeriesAction(animationActions);
        }
    }

    /// <summary>
    /// A sound blink that replaces the inherited Sound with the sound of the most common non-wild
    /// icon, and can time its blink from the filtered icons when wild reel indexes are given.
    /// </summary>
    internal class Slot376SingleLineSoundBlinkAction : SingleLineSoundBlinkAction
    {
        private readonly IEnumerable<int> _wildIcons;
        private readonly List<int> _wildReelIndexes;
        private readonly AbstractIntervalAction _noSoundAction;

        private readonly SLot376WinLineHelper _helper = new SLot376WinLineHelper();

        public Slot376SingleLineSoundBlinkAction(IReelEngine engine,
            IEnumerable<Line> winLines,
            AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons,
            AbstractIntervalAction noSoundAction = null,
            ILineModel lineModel = null,
            IReelsLinesObject lineRenderer = null,
            ISpinConfig config = null,
            string animation = null,
            string singleAnimName = null,
            List<int> wildReelIndexes = null)
            : base(engine, winLines, animationData, wildIcons,
                  noSoundAction, lineModel, lineRenderer, config,
                  animation, singleAnimName)
        {
            _wildIcons = wildIcons;
            _noSoundAction = noSoundAction;
            _wildReelIndexes = wildReelIndexes;
            if (animationData.IconsBatch.Count > 0)
            {
                // Except returns distinct values, so this counts distinct non-wild drawable
                // indexes and excludes every wild id. For example, indexes [5, 5, 7, W] give {5,
                // 7}, a count of 2. Indexes [5, 5, 5, W] give {5}, which keeps the sound set by
                // the base constructor.
                var notWildIcons = animationData.IconsBatch.Select(p => p.DrawableIndex).Except(wildIcons).ToList();

                if (notWildIcons.Any() && notWildIcons.Count >= 2)
                {
                    // The sound is chosen from the filtered icons, which exclude only the first
                    // wild id and the given reels. If that filter leaves nothing, the helper
                    // returns 1 and the sound for icon 1 is used.
                    var icons = _helper.FilterIcons(animationData, wildIcons, wildReelIndexes);
                    Sound = engine.IconModel.GetIconSound(_helper.GetMostFrequentItem(icons));
                    return;
                }
            }
        }

        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var animationActions = new List<AbstractIntervalAction>();
            var animationEndActions = new List<AbstractIntervalAction>();

            var animationDuration = 0f;
            AbstractIntervalAction lineBlink = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

            foreach (var item in _animationData.IconsBatch)
            {
                // Unlike the other blink classes, this one does not skip DrawableIndex 1.
                if (item.IsAnimated)
                {
                    animationDuration = Math.Max(animationDuration, Engine.IconModel.Icon(item.DrawableIndex, true).GetAnimation(_singleAnimName).DurationInMilliseconds);
                    if (_wildReelIndexes != null && _wildReelIndexes.Any())
                    {
                        // As in Slot376SingleLineBlinkAction, each pass overwrites the running
                        // maximum, so with wild reel indexes the final duration is that of the
                        // first filtered icon.
                        animationDuration = CalculateNewAnimationDuration();
                    }

                    animationActions.Add(StartAnimationOnIcon(item.Reel, item.Line));
                    animationEndActions.Add(StopAnimationOnIcon(item.Reel, item.Line));
                }
            }

            animationActions.Add(base.AddDrawableLines(_animationData.LinesBatch));

            animationActions.Add(
                animationDuration > 0
                    ? new TimedIntervalAction(lineBlink, animationDuration)
                    : (AbstractIntervalAction)lineBlink
            );

            animationActions.AddRange(animationEndActions);

            animationActions.Add(new ClearLinesAction(LineRenderer));

            return new SeriesAction(animationActions);
        }

        /// <summary>
        /// Calculates the new animation duration.
        /// </summary>
        private float CalculateNewAnimationDuration()
        {
            var animationDuration = 0f;
            // An empty filter returns 0, and the blink then keeps its configured timing.
            var icons = _helper.FilterIcons(_animationData, _wildIcons, _wildReelIndexes);
            if (icons.Count == 0)
            {
                return 0f;
            }
            animationDuration = Engine.IconModel.Icon(icons[0].DrawableIndex, true)
                .GetAnimation(_singleAnimName).DurationInMilliseconds;
            return animationDuration;
        }
    }

    /// <summary>
    /// Shared by the blink and sound actions to pick the icons that drive the blink timing and the
    /// line sound.
    /// </summary>
    public class SLot376WinLineHelper
    {
        /// <summary>
        /// Filters icons based on the wild icon and wild reel index criteria.
        /// </summary>
        /// <param name="animationData">The animation data.</param>
        /// <param name="wildIcons">Collection of wild icons.</param>
        /// <param name="wildReelIndexes">Collection of wild reel indexes.</param>
        public List<IconIndex> FilterIcons(AnimationLinesDataItem animationData, IEnumerable<int> wildIcons, List<int> wildReelIndexes)
        {
            // wildIcons must contain at least one id, because only its first element is read and
            // an empty list makes the indexer throw. Any other wild ids stay in the result.
            var wildIconsList = wildIcons.ToList();
            var notWildIconsItem = animationData.IconsBatch.Where(i => i.DrawableIndex != wildIconsList[0]).ToList();

            // The reel filter applies only when the list has entries, so a null or empty list
            // removes nothing by reel.
            if (wildReelIndexes != null && wildReelIndexes.Any())
            {
                notWildIconsItem = notWildIconsItem.Where(i => !wildReelIndexes.Contains(i.Reel)).ToList();
            }
            return notWildIconsItem;
        }

        /// <summary>
        /// Retrieves the most frequent item from the provided list of IconIndex objects.
        /// If no items are found, defaults to 1.
        /// </summary>
        /// <param name="numbers">The list of IconIndex objects to analyze.</param>
        /// <returns>The most frequent item's DrawableIndex as an integer.</returns>
        public int GetMostFrequentItem(List<IconIndex> numbers)
        {
            // Counts each drawable index in one pass. On an empty list it returns 1 without
            // counting.
            var frequency = new Dictionary<int, int>();
            if (!numbers.Any())
            {
                return 1;
            }

            var mostFrequent = numbers[0];
            var maxCount = 0;

            foreach (var icon in numbers)
            {
                if (frequency.ContainsKey(icon.DrawableIndex))
                {
                    frequency[icon.DrawableIndex]++;
                }
                else
                {
                    frequency[icon.DrawableIndex] = 1;
                }

                // The strict greater-than gives a tie to the index that reached the count first.
                // For example, [4, 7, 7, 4] gives 7, because 7 reaches 2 before 4 does.
                if (frequency[icon.DrawableIndex] > maxCount)
                {
                    mostFrequent = icon;
                    maxCount = frequency[icon.DrawableIndex];
                }
            }
            return mostFrequent.DrawableIndex;
        }
    }
}
