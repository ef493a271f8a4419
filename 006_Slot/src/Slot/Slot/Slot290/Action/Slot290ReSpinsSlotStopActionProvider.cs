/*
 * Builds the regular re-spin stop animation for all reel engines, without the anticipation
 * slowdown. Engines are started through the delayed parallel helper, and each reel waits its own
 * random delay before stopping on the response symbols. After a reel stops, a feature icon lands
 * on cells that are not sticky and whose first symbol is in the feature mapping. The re-spin
 * counter is also refreshed for cells that are not held and not empty. Engine i maps to the second
 * holder coordinate i - 1.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using System;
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
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot290.Sound.Action;

namespace TelmeRia.Slot.Slot.Slot290.Action
{
    public class Slot290ReSpinsSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IStageHolder _stageHolder;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot290FeatureIconHolder _featureIconHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290CounterController _counterController;
        private readonly Slot290StickyIconsHolder _stickyIconsHolder;
        private readonly Slot290FeatureIconLandingProcessor _featureLandingProcessor;
        private readonly Slot290ReSpinConfig _reSpinConfig;
        private readonly Slot290ReSpinFeatureConfig _featureConfig;
        private readonly Slot290FakeReelsConfig _fakeReelsConfig;

        public Slot290ReSpinsSlotStopActionProvider(IStageHolder stageHolder, IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder, IReelSoundModel soundModel,
            Slot290FeatureIconHolder featureIconHolder, Slot290FeatureIconLandingProcessor featureLandingProcessor,
            Slot290ReSpinConfig reSpinConfig, Slot290ReSpinFeatureConfig featureConfig,
            Slot290StickyIconsHolder stickyIconsHolder, IResponseProvider<SpinResponse> responseProvider,
            Slot290CounterController counterController, Slot290FakeReelsConfig fakeReelsConfig)
        {
            _stageHolder = stageHolder;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _featureIconHolder = featureIconHolder;
            _featureLandingProcessor = featureLandingProcessor;
            _reSpinConfig = reSpinConfig;
            _featureConfig = featureConfig;
            _stickyIconsHolder = stickyIconsHolder;
            _responseProvider = responseProvider;
            _counterController = counterController;
            _fakeReelsConfig = fakeReelsConfig;
        }

        /// <summary>
        /// ReelStopMinDelay serves two roles here: it is the offset passed to the engine-staggering
        /// helper, and it is also the lower bound of each reel's random delay.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines,
                GetSingleEngineAction, _reSpinConfig.ReelStopMinDelay);
        }

        /// <summary>
        /// The slot-level order here is to wait for the whole slot to stop and then fade the stop
        /// sound, the reverse of Slot290ReSpinsSlotLastStopActionProvider.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                    BuildType.CustomFirst)
                .AddCustom(new Slot290ReelStopSoundAction(_stickyIconsHolder, _featureIconHolder, engineIndex,
                    _multiReelEngine.ReelEngines[engineIndex], _soundModel.GetStopReelSound()))
                .AddReelStopAction((sb, reelIndex) =>
                    {
                        // The landing condition reads the first symbol [0] of this reel's subview
                        // in the response. A sticky cell never triggers a landing, even when its
                        // symbol is in the mapping.
                        sb
                            .AddDelay(GetRandomDelay())
                            .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                            .AddWaitReelStop()
                            .AddCustomIf(new LazyTaskAction(t => _featureLandingProcessor.LandIconAsync(reelIndex,
                                engineIndex - 1, t), _stageHolder.CurrentStage.StageCancellationToken),
                                () => !_stickyIconsHolder.IsExist(new Point(reelIndex, engineIndex - 1))
                                      && _featureConfig.FeatureIconMapping.ContainsKey(
                                          _responseHolder.SubViewReels[engineIndex][reelIndex][0]))
                            .AddCustomIf(new FuncIntervalAction(() =>
                                {
                                    // There is no check on ReSpinCount here, unlike the last-stop
                                    // variant, so a count of 0 is still written to the counter for
                                    // any free, non-empty cell.
                                    _counterController.UpdateReSpins(_responseProvider.Current.ReSpinCount);
                                },
                                true), () => IsNotSticked(new Point(reelIndex, engineIndex - 1))
                                             && !(_responseHolder.SubViewReels[engineIndex][reelIndex][0] ==
                                                  _fakeReelsConfig.EmptyIcon));
                        
                    }, BuildType.Standard)
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }

        /// <summary>
        /// A cell counts as free only when neither the sticky holder nor the feature icon holder
        /// contains it.
        /// </summary>
        private bool IsNotSticked(Point position) =>
            !_stickyIconsHolder.IsExist(position) && !_featureIconHolder.IsExist(position);

        /// <summary>
        /// A new value is drawn for each reel between ReelStopMinDelay and ReelStopMaxDelay.
        /// </summary>
        private int GetRandomDelay() =>
            RandomUtils.Next(_reSpinConfig.ReelStopMinDelay, _reSpinConfig.ReelStopMaxDelay);
    }
}
