/*
 * Plays the collect animation for frenzy icons. It finds every cell showing the configured collect
 * icon id on the current spin response's view reels and orders them by reel. Each cell is handled
 * in turn: the moving holder is placed over the cell, the pre-collect hook runs, then the collect
 * animation, then the post-collect hook. The collect animation plays the reel engine's "anim" on
 * the cell while that reel's frenzy icon waits, flies to the holder, plays a sound, hides and is
 * awarded in the footer. On cancellation the listed icons are forced to their hidden state, and
 * every exit stops all animations on the configured reel engine.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Collector
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core;
    using TelmeRia.Core.Actions;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Shared.Slot.ReelEngineInfra;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Actions.Sounds;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Footer;
    using global::Core.Utils;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Ext.Actions.Move;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using Slots.Common.Helpers;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils;
    using Slots.Common.Utils.Machines;

    public class CollectableFrenzyIconsCollector : ICollectableFrenzyIconsCollector
    {
        /// <summary>
        /// Protected, so derived classes that override the pre/post hooks can read the current spin
        /// response.
        /// </summary>
        protected readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFrenzyCollectConfig _frenzyCollectConfig;
        private readonly IFrenzyConfig _frenzyConfig;
        private readonly ICollectableFooterAnimationController _footerAnimationController;
        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;

        /// <summary>
        /// These scene nodes are looked up only on the first Value access, not in the constructor.
        /// </summary>
        private readonly Lazy<ContainerNode> _iconsHolder;
        private readonly Lazy<ContainerNode> _movingHolder;
        private readonly Lazy<SoundPlayerNode> _collectSound;
        private readonly IStageHolder _stageHolder;

        public CollectableFrenzyIconsCollector(
            IResponseProvider<SpinResponse> responseProvider,
            IFrenzyCollectConfig frenzyCollectConfig,
            IFrenzyConfig frenzyConfig,
            IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider sceneProvider,
            ICollectableFooterAnimationController footerAnimationController,
            IStageHolder stageHolder)
        {
            _responseProvider = responseProvider;
            _frenzyCollectConfig = frenzyCollectConfig;
            _frenzyConfig = frenzyConfig;
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _footerAnimationController = footerAnimationController;
            _stageHolder = stageHolder;

            _iconsHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("icons_holder"));
            _movingHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>(frenzyCollectConfig.CollectHolder));
            _collectSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<ControlNode>(frenzyCollectConfig.CollectSoundId).GetSound());
        }

        /// <summary>
        /// frenzyIcons is keyed by reel index. Its indexer throws KeyNotFoundException when a
        /// collectible's reel has no controller, and that exception is not caught here.
        /// </summary>
        public async Task TryCollectRewardsAsync(IDictionary<int, CollectableFrenzyIconController> frenzyIcons,
            CancellationToken token)
        {
            // Computed before the try block so the catch block can use the same list.
            var collectibles = GetCollectibleReels(_frenzyCollectConfig.CollectIconId);

            try
            {
                // With no collectible cells the method returns at once, but the finally block
                // still stops the reel engine animations.
                if (collectibles.Count == 0)
                {
                    return;
                }

                foreach (var collectible in collectibles)
                {
                    var frenzyIcon = frenzyIcons[collectible.Reel];
                    
                    // The controller's current DrawableIndex is carried in the IconIndex handed to
                    // the pre- and post-collect hooks.
                    var iconIndex = new IconIndex(collectible.Reel, collectible.Line, frenzyIcon.DrawableIndex, true);
                    // Must run before CollectRewardAsync, because MoveToObject moves the icon
                    // toward the moving holder, and the holder has to sit over this cell first.
                    SetHolderPosition(collectible);

                    // Awaited one after another, so a cell's hooks and animation all finish before
                    // the next cell starts.
                    await PreCollectRewardAsync(frenzyIcon, iconIndex, token);
                    await CollectRewardAsync(frenzyIcon, collectible, token);
                    await PostCollectRewardAsync(frenzyIcon, iconIndex, token);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation is swallowed after hiding the icons, so the method completes
                // normally and its caller's own catch is not reached.
                HideScattersForced(frenzyIcons, collectibles);
            }
            finally
            {
                // Runs on success, on an empty list, on cancellation and on any other exception.
                _multiReelEngine.ReelEngines[_frenzyConfig.EngineIndex].StopAllAnimations();
            }
        }

        private void HideScattersForced(
            IDictionary<int, CollectableFrenzyIconController> frenzyIcons,
            IList<IconIndex> collectibles)
        {
            foreach (var collectible in collectibles)
            {
                // Once the current stage's own token is cancelled, hiding stops and the remaining
                // icons keep their state.
                if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
                {
                    return;
                }
                
                // Unlike the main loop, a reel with no controller is skipped here instead of
                // throwing.
                if (frenzyIcons.ContainsKey(collectible.Reel))
                {
                    frenzyIcons[collectible.Reel].SetHideState();    
                }
            }
        }
        
        /// <summary>
        /// The pre- and post-collect hooks do nothing by default; subclasses can override them to
        /// add per-cell steps.
        /// </summary>
        protected virtual Task PreCollectRewardAsync(CollectableFrenzyIconController frenzyIcon, IconIndex point,
            CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected virtual Task PostCollectRewardAsync(CollectableFrenzyIconController frenzyIcon, IconIndex point,
            CancellationToken token)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The reel animation and the delay–move–sound–hide–award sequence run side by side in one
        /// parallel interval, started on the frame pulse.
        /// </summary>
        private Task CollectRewardAsync(CollectableFrenzyIconController iconController, IconIndex bagIcon,
            CancellationToken token)
        {
            var anim = new LazyTaskAction(t =>
                _multiReelEngine.ReelEngines[_frenzyConfig.EngineIndex].StartAnimationAsync(bagIcon.Reel, bagIcon.Line,
                    "anim"), token);
            var move = new MoveToObject(iconController.Icon, _movingHolder.Value)
                {
                    DurationInMilliseconds = _frenzyCollectConfig.CollectDuration
                }
                .WithInterpolateFunction(Vector2D.LinearInterpolationDelegate)
                .WithTimeFunction(Monosyne.Utils.Tweeners.Quad.EaseInOnUnitIntervalDelegate);

            var collect = new FuncIntervalAction(iconController.SetHideState);
            // The award call uses the method's token rather than the lambda's parameter t.
            var awardIcon = new LazyTaskAction(t => _footerAnimationController.AwardIconAsync(iconController, token), token);

            var sequence = new SequenceInterval(
                new DelayAction(_frenzyCollectConfig.DelayBeforeCollect),
                move,
                new PlaySoundAction(_collectSound.Value),
                collect,
                awardIcon);

            var collectScatterIcon = new ParallelInterval(anim, sequence);

            // The token goes both to starting the action and to WithCancellation.
            return _framePulse.StartActionSafeAsync(collectScatterIcon, token).WithCancellation(token);
        }

        /// <summary>
        /// Select is an identity projection. OrderBy(Reel) makes the collection run in reel order;
        /// for example, hits on reels 3, 0 and 2 are collected as 0, 2, 3.
        /// </summary>
        private IList<IconIndex> GetCollectibleReels(int bagIcon) =>
            _responseProvider.Current.ViewReels.Find(bagIcon)
                .Select(iconIndex => iconIndex)
                .OrderBy(x => x.Reel)
                .ToList();

        private void SetHolderPosition(IconIndex bagIcon)
        {
            var iconPosition = _multiReelEngine.ReelEngines[_frenzyConfig.EngineIndex].GetIconPositionOnReels(bagIcon);
            // The holder is placed at the icons_holder position plus the cell's offset from the
            // engine. For example, icons_holder at (100,50) with a cell offset of (200,300) gives
            // (300,350).
            _movingHolder.Value.TransformModel.Position = _iconsHolder.Value.TransformModel.Position + iconPosition;
        }
    }
}
