/*
 * Builds the re-spin reel-stop animation for every reel engine in parallel, with some reels
 * slowing down before they stop to build anticipation. GetAction picks up to three random cells
 * that are not sticky, once per call. It then passes that same list to each engine's builder, so
 * all engines check against one shared pick. For each reel the sequence is: a random delay, an
 * optional slowdown, a stop on the response symbols, a wait for the stop, and then an optional
 * feature icon landing and re-spin counter update. Cells are compared as Point(reelIndex,
 * engineIndex - 1), so engine i reads the second coordinate i - 1 of the sticky and feature
 * holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using Core.Utils;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot290.Sound.Action;

namespace TelmeRia.Slot.Slot.Slot290.Action
{
    public class Slot290ReSpinsSlotLastStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Checked both when choosing slowdown cells and for each reel, to skip landing a feature
        /// icon on a cell that is already held.
        /// </summary>
        private readonly Slot290StickyIconsHolder _stickyIconsHolder;
        private readonly Slot290FakeReelsConfig _fakeReelsConfig;
        private readonly Slot290CounterController _counterController;
        private readonly Slot290ReSpinConfig _reSpinConfig;
        private readonly Slot290ReSpinFeatureConfig _featureConfig;
        private readonly Slot290FeatureIconLandingProcessor _featureLandingProcessor;
        private readonly Slot290FeatureIconHolder _featureIconHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IStageHolder _stageHolder;

        public Slot290ReSpinsSlotLastStopActionProvider(Slot290FeatureIconLandingProcessor featureLandingProcessor,
            Slot290StickyIconsHolder stickyIconsHolder, Slot290FakeReelsConfig fakeReelsConfig,
            Slot290ReSpinConfig reSpinConfig, Slot290ReSpinFeatureConfig featureConfig,
            IMultiReelEngine multiReelEngine, IReelSoundModel soundModel, IMultiEngineResponseHolder responseHolder,
            IStageHolder stageHolder, Slot290FeatureIconHolder featureIconHolder,
            IResponseProvider<SpinResponse> responseProvider, Slot290CounterController counterController)
        {
            _stickyIconsHolder = stickyIconsHolder;
            _fakeReelsConfig = fakeReelsConfig;
            _reSpinConfig = reSpinConfig;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _featureLandingProcessor = featureLandingProcessor;
            _featureConfig = featureConfig;
            _stageHolder = stageHolder;
            _featureIconHolder = featureIconHolder;
            _responseProvider = responseProvider;
            _counterController = counterController;
        }

        public AbstractIntervalAction GetAction()
        {
            // Computed before the per-engine lambdas run, so every engine's slowdown conditions
            // test the same list; picking inside GetSingleEngineAction would give each engine its
            // own random cells.
            var anticipationPoints = GetRandomAnticipatedPositions();
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines,
                i => GetSingleEngineAction(i, anticipationPoints));
        }

        /// <summary>
        /// The reel sound action is added before the per-reel steps (CustomFirst), and the
        /// slot-level stop sound fades before the final wait for the whole slot to stop.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex, IList<Point> anticipationPoints)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                    BuildType.CustomFirst)
                .AddCustom(new Slot290ReelStopSoundAction(_stickyIconsHolder, _featureIconHolder, engineIndex,
                    _multiReelEngine.ReelEngines[engineIndex], _soundModel.GetStopReelSound()))
                .AddReelStopAction((sb, reelIndex) =>
                {
                    // The velocity change, the max velocity change and the extra SlowDownDuration
                    // delay share one condition, so a reel gets all three or none. After the stop,
                    // a feature icon lands only if the cell is not sticky and the reel's first
                    // symbol is a key in FeatureIconMapping.
                    sb
                        .AddDelay(GetRandomDelay())
                        .ChangeVelocityIf(GetSlowVelocity(), _reSpinConfig.SlowDownVelocityDuration,
                            () => anticipationPoints.Contains(new Point(reelIndex, engineIndex - 1)))
                        .ChangeMaxVelocityIf(GetSlowMaxVelocity(),
                            () => anticipationPoints.Contains(new Point(reelIndex, engineIndex - 1)))
                        .AddDelayIf(_reSpinConfig.SlowDownDuration,
                            () => anticipationPoints.Contains(new Point(reelIndex, engineIndex - 1)))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddCustomIf(new LazyTaskAction(t => _featureLandingProcessor.LandIconAsync(reelIndex,
                            engineIndex - 1, t), _stageHolder.CurrentStage.StageCancellationToken),
                            () => !_stickyIconsHolder.IsExist(new Point(reelIndex, engineIndex - 1))
                                  && _featureConfig.FeatureIconMapping.ContainsKey(
                                      _responseHolder.SubViewReels[engineIndex][reelIndex][0]))
                        .AddCustomIf(new FuncIntervalAction(() =>
                            {
                                // Runs only when the cell is neither sticky nor a feature icon,
                                // the first symbol is not the empty icon, and the current
                                // ReSpinCount is non-zero. The non-zero check is what this
                                // provider adds over the regular stop provider, so here the
                                // counter is never pushed to 0.
                                _counterController.UpdateReSpins(_responseProvider.Current.ReSpinCount);
                            },
                            true), () => IsNotSticked(new Point(reelIndex, engineIndex - 1))
                                         && _responseHolder.SubViewReels[engineIndex][reelIndex][0] !=
                                         _fakeReelsConfig.EmptyIcon && _responseProvider.Current.ReSpinCount != 0);
                }, BuildType.Standard)
                .AddFadeSlotStopSound()
                .AddWaitSlotStop()
                .Build();
        }

        /// <summary>
        /// Both holders must lack the cell; a cell that holds a landed feature icon fails this even
        /// if the sticky holder does not have it.
        /// </summary>
        private bool IsNotSticked(Point position) =>
            !_stickyIconsHolder.IsExist(position) && !_featureIconHolder.IsExist(position);

        /// <summary>
        /// Lists every SlowDownArea cell with the reel coordinate shifted by one, drops the sticky
        /// cells, shuffles the rest and keeps at most three. If fewer than three remain, all of
        /// them are kept; if none remain, no reel slows down.
        /// </summary>
        private IList<Point> GetRandomAnticipatedPositions()
        {
            // Example: Width 3 and Height 2 give (1,0),(1,1),(2,0),(2,1),(3,0),(3,1). Reel 0 is
            // never included. If (2,0) is sticky, three of the remaining five are chosen.
            return Enumerable.Range(0, _reSpinConfig.SlowDownArea.Width).SelectMany(i =>
                    Enumerable.Range(0, _reSpinConfig.SlowDownArea.Height).Select(r => new Point(i + 1, r)))
                .Where(p => !_stickyIconsHolder.IsExist(p)).Randomize().Take(3).ToList();
        }

        /// <summary>
        /// Called inside the per-reel lambda, so each reel draws its own delay and the reels stop
        /// staggered.
        /// </summary>
        private int GetRandomDelay() =>
            RandomUtils.Next(_reSpinConfig.ReelStopMinDelay, _reSpinConfig.ReelStopMaxDelay);

        /// <summary>
        /// The x component stays 0, so only the vertical spin speed is changed.
        /// </summary>
        private Vector2D GetSlowVelocity() => new Vector2D(0, _reSpinConfig.SlowDownVelocityY);

        private Vector2D GetSlowMaxVelocity() => new Vector2D(0, _reSpinConfig.SlowDownMaxVelocityY);
    }
}
