/*
 * Plays the lightning pass that turns a set of reel cells into one replacement icon. A release
 * effect is created per cell through the fly factory and parented under the scene's fly_holder
 * node. One parallel action then staggers the cells across LightningDuration; each cell switches
 * its effect state, writes the new icon into the animation engine and into its own engine, and
 * hides its sticky icon. The effects are destroyed once the animation ends, and a cancellation
 * still leaves each cell's own engine holding the replacement icon.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Features.Progression;
using TelmeRia.Slot.Slot.Slot355.Features.Progression.Resources;
using TelmeRia.Slot.Slot.Slot355.Features.StickyIcons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355ExplosionProgressProcessor
    {
        /// <summary>
        /// Total length of the staggered pass: the per-cell offsets are cut from it, and a
        /// DelayAction of this length keeps the whole pass from ending sooner.
        /// </summary>
        private const int LightningDuration = 3_000;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IFramePulse _framePulse;
        private readonly ISlot355FlyProgressFactory _flyFactory;
        private readonly Slot355StickyIconsConfig _stickyConfig;
        private readonly Slot355IconsConfig _iconsConfig;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly Slot355StickyIconsController _stickyIconsController;
        /// <summary>
        /// The lookup waits until first use, so the scene only has to contain fly_holder by the
        /// time an explosion plays.
        /// </summary>
        private readonly Lazy<ContainerNode> _holder;

        public Slot355ExplosionProgressProcessor(
            IMultiReelEngine multiReelEngine, 
            IFramePulse framePulse, ISlotSceneProvider slotSceneProvider,
            ISlot355FlyProgressFactory flyFactory, Slot355StickyIconsConfig stickyConfig,
            Slot355ReelEngineHelper reelEngineHelper,
            ISlot355ParamsConfig paramsConfig,
            Slot355StickyIconsController stickyIconsController,
            Slot355IconsConfig iconsConfig)
        {
            _multiReelEngine = multiReelEngine;
            _framePulse = framePulse;
            _flyFactory = flyFactory;
            _stickyConfig = stickyConfig; 
            _reelEngineHelper = reelEngineHelper;
            _paramsConfig = paramsConfig;
            _stickyIconsController = stickyIconsController;
            _iconsConfig = iconsConfig;
            _holder = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("fly_holder"));
        }

        public async Task GetExplosionTransitionAsync(IList<IconIndex> iconIndexes, int replacedIconId,
            CancellationToken token)
        {
            try
            {
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
                // A token that is already cancelled lands in the catch below, so the cells are
                // still switched even though nothing is animated.
                token.ThrowIfCancellationRequested();
                // Returning here also keeps the division by Count below from seeing zero.
                if (iconIndexes.Count == 0)
                {
                    return;
                }

                // Task.WhenAll keeps its results in input order, so releaseObjects[i] belongs to
                // iconIndexes[i] in the loop.
                var releaseObjects = await Task.WhenAll(iconIndexes.Select(icon =>
                    _flyFactory.CreateReleaseAsync(icon, token))).WithCancellation(token);
                releaseObjects.ForEach(obj => _holder.Value.AddChild(obj));
                try
                {

                var releaseState = GetStateForIcon(replacedIconId);

                // Integer stagger step. With 4 cells it is 3000 / 4 = 750, so the cells start at
                // 0, 750, 1500 and 2250. With more than 3000 cells it becomes 0 and every cell
                // starts at once.
                int delayDuration = LightningDuration / iconIndexes.Count; 
                
                // Runs in parallel with the per-cell chains, so the pass lasts at least
                // LightningDuration even though the last cell starts before it ends.
                actions.Add(new DelayAction(LightningDuration));
                for (int i = 0; i < iconIndexes.Count; i++)
                {
                    var iconIndex = iconIndexes[i];
                    var releaseObject = releaseObjects[i];
                    var delay = delayDuration * i;

                    // For each cell: wait for its offset, then switch the release effect. At the
                    // same time, in order, set the icon in the engine at AnimEngineIndex, force it
                    // into slot (0, 0) of the cell's own engine, and hide that cell's sticky icon.
                    SeriesAction seriesAction = new SeriesAction(
                        new DelayAction(delay),
                        new ParallelInterval(
                            new FuncIntervalAction(() => releaseObject.SetState(releaseState), true),
                            new SeriesAction(
                                new FuncIntervalAction(() =>
                                        _multiReelEngine.ReelEngines[_paramsConfig.AnimEngineIndex]
                                            .SetIconId(iconIndex.Reel, iconIndex.Line, replacedIconId), true),
                                new FuncIntervalAction(() =>
                                    _reelEngineHelper.GetEngine(iconIndex.Reel, iconIndex.Line).ForceSetIconId(0, 0,
                                        replacedIconId), true),
                                new FuncIntervalAction(() =>
                                    _stickyIconsController.HideStickyIcons(new List<IconIndex> {iconIndex}), true)))
                    );
                    
                    actions.Add(seriesAction);
                }

                await _framePulse.StartActionSafeAsync(new ParallelInterval(actions), token).WithCancellation(token);
                }
                finally
                {
                releaseObjects.ForEach(obj => _holder.Value.RemoveChild(obj, ComponentRemoveMode.Destroy));
                }
            }
            catch (OperationCanceledException)
            {
                // On cancellation the animation may not have reached every cell, so the final
                // icons are written here. Only the per-cell engines are written, not the animation
                // engine or the sticky icons.
                ForceSetIcons(iconIndexes, replacedIconId);
            }
        }

        private void ForceSetIcons(IList<IconIndex> iconIndexes, int replacedIconId)
        {
            iconIndexes.ForEach(icon =>
                _reelEngineHelper.GetEngine(icon.Reel, icon.Line).ForceSetIconId(0, 0, replacedIconId));
        }

        /// <summary>
        /// Either blue icon id gives BlueCoilState. Any other replacement id gives YellowCoilState,
        /// and that one state is used for the whole batch.
        /// </summary>
        private string GetStateForIcon(int drawableIndex)
        {
            bool isBlue = drawableIndex == _iconsConfig.BlueIcon || drawableIndex == _iconsConfig.BlueIconWithoutLanding;
            return isBlue ? _stickyConfig.BlueCoilState : _stickyConfig.YellowCoilState;
        }
    }
}
