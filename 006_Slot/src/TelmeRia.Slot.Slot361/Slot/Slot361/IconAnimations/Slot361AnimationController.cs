/*
 * Manages overlay controls for scatter-style icons in a scatter holder node over the reels, for
 * lists of controls that the caller owns and passes in. SetIconsOnReelAsync creates a control for
 * an engine position, places it on the grid, adds it to the holder and the list, and plays its
 * idle animation. The other methods run unlock, idle or win animations across the list in
 * parallel, swap reel symbols, or clear everything. Both scene nodes are looked up lazily from the
 * slot scene on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Landing;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot361.IconAnimations
{
    public class Slot361AnimationController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Lazy<ContainerNode> _scatterHolder;
        private readonly Lazy<ContainerNode> _slotGutter;
        private readonly Slot361ScatterIconsValueProvider _iconsValueProvider;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly IFramePulse _framePulse;
        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        private const string ScattersHolderId = "scatter_holder";
        private const string SlotGutterId = "sticky_gutter";

        public Slot361AnimationController(
            IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory slotUiControlFactory,
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse,
            Slot361ScatterIconsValueProvider iconsValueProvider,
            Slot361ParamsConfig paramsConfig,
            Slot361IconsConfig iconsConfig,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _framePulse = framePulse;
            _iconsValueProvider = iconsValueProvider;
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
            _fastSpinConditionProvider = fastSpinConditionProvider;

            // FindById runs on first access to Value, not at construction.
            _scatterHolder = new Lazy<ContainerNode>(
                                                     () => sceneProvider.SlotScene.FindById<ContainerNode>(
                                                      ScattersHolderId));

            _slotGutter = new Lazy<ContainerNode>(
                                                  () => sceneProvider.SlotScene.FindById<ContainerNode>(
                                                   SlotGutterId));
        }

        /// <summary>
        /// Skipped in fast spin. Otherwise every node's unlocked-idle animation plays in parallel,
        /// and an empty list starts nothing.
        /// </summary>
        public async Task PlayUnlockedIdleAnimAsync<T>(List<T> nodes, CancellationToken token) where T :
            Slot361ScatterUiControl
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return;
            }
            
            var actions = new List<AbstractIntervalAction>();
            foreach (var node in nodes)
            {
                actions.Add(node.PlayUnlockedIdleAnim());
            }

            if (!actions.IsNullOrEmpty())
            {
                await _framePulse.StartActionSafeAsync(new ParallelInterval(actions), token).WithCancellation(token);
            }
        }

        /// <summary>
        /// Only nodes whose icon id is in the list are changed. Both cells (0,0) and (0,1) of that
        /// node's engine get the mystery replacement when replaceEmpty is set, and otherwise the
        /// node's id plus 20. For example, id 3 with replaceEmpty false becomes 23.
        /// </summary>
        public void ReplaceIcons<T>(List<T> nodes, List<int> icons, bool replaceEmpty) where T :
            Slot361ScatterUiControl
        {
            foreach (var node in nodes)
            {
                var replaceIconId = replaceEmpty ? _iconsConfig.MysteryToReplace : node.IconId + 20;
                if (icons.Contains(node.IconId))
                {
                    var reelEngine = _multiReelEngine.ReelEngines[node.EnginePosition];
                    reelEngine.ForceSetIconId(0, 0, replaceIconId);
                    reelEngine.ForceSetIconId(0, 1, replaceIconId);
                }
            }
        }

        /// <summary>
        /// Returns straight away for ids outside the list. Once the control is added to the holder
        /// and the list, a later cancellation leaves it in both, because cancellation is caught and
        /// ignored here.
        /// </summary>
        public async Task SetIconsOnReelAsync<T>(
            List<T> nodes,
            List<int> icons,
            int engineIndex,
            int iconId,
            CancellationToken token) where T :
            Slot361ScatterUiControl
        {
            if (!icons.Contains(iconId))
            {
                return;
            }
            
            try
            {
                var uiControl = await CreateUiControl<T>(engineIndex, iconId, token).WithCancellation(token);
                // A null control is turned into a cancellation, which the catch below then
                // absorbs, so nothing is added.
                TelmeRia.Shared.Utils.ThrowCanceledIfNull(uiControl);
                _scatterHolder.Value.AddChild(uiControl);
                nodes.Add(uiControl);
                await GameTimer.Wait(500, _framePulse, token).WithCancellation(token);
                await _framePulse.StartActionAsync(uiControl.PlayIdleAnim(), token).WithCancellation(token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Each node plays its unlock animation followed by its own fixed 500 delay, and all nodes
        /// run in parallel, so the whole takes about as long as the slowest unlock plus 500. There
        /// is no fast-spin check here.
        /// </summary>
        public async Task UnlockAnimAsync<T>(List<T> nodes, CancellationToken token) where T :
            Slot361ScatterUiControl
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var node in nodes)
            {
                actions.Add(
                            new SeriesAction(
                             node.PlayUnlockAnim(),
                             new DelayAction(500)));
            }

            if (!actions.IsNullOrEmpty())
            {
                await _framePulse.StartActionSafeAsync(new ParallelInterval(actions), token).WithCancellation(token);
            }
        }

        /// <summary>
        /// All win animations run in parallel, then a single shared delay of 1500 follows before
        /// the task completes.
        /// </summary>
        public async Task PlayWinAnimAsync<T>(List<T> nodes, CancellationToken token) where T : Slot361ScatterUiControl
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var node in nodes)
            {
                actions.Add(node.PlayWinAnim());
            }

            if (!actions.IsNullOrEmpty())
            {
                await _framePulse.StartActionSafeAsync(
                                 new SeriesAction(
                                                  new ParallelInterval(actions),
                                                  new DelayAction(1500)),
                                 token)
                                 .WithCancellation(token);
            }
        }

        /// <summary>
        /// Empties the caller's list and disposes every child of the scatter holder. The ?. skips
        /// the removal when no holder node was found.
        /// </summary>
        public void StopAll<T>(List<T> nodes) where T : Slot361ScatterUiControl
        {
            nodes.Clear();
            _scatterHolder.Value?.RemoveAllChildren(ComponentRemoveMode.Dispose);
        }

        /// <summary>
        /// The cell size comes from engine 0's symbol size plus the gutter node's bounds. For
        /// example, a 100x80 symbol, a 10x10 gutter and grid point (2,1) give (220, 90).
        /// </summary>
        private Vector2D GetIconPosition(Point position)
        {
            var iconSize = _multiReelEngine.ReelEngines[0].ReelConfig.SymbolSize;
            var gutterSize = _slotGutter.Value.BoundingRect;

            return new Vector2D(
                                position.X * (iconSize.X + gutterSize.Width),
                                position.Y * (iconSize.Y + gutterSize.Height));
        }

        private async Task<T> CreateUiControl<T>(int engineIndex, int iconId, CancellationToken token) where T :
            Slot361ScatterUiControl
        {
            var control = await _slotUiControlFactory
                                .CreateAndInitializeAsync<T>(token, GetIconType(iconId)).WithCancellation(token);
            control.IconId = iconId;
            control.EnginePosition = engineIndex;
            control.SetPrice(_iconsValueProvider.GetIconValue(iconId));
            // The engine index is read row by row. With 5 reels, index 7 maps to column 2, row 1.
            var position = new Point(engineIndex % _paramsConfig.ReelCount, engineIndex / _paramsConfig.ReelCount);
            control.TransformModel.Position = GetIconPosition(position);

            return control;
        }

        /// <summary>
        /// Defaults to "scatter" unless the jackpot map gives this id its own control type.
        /// </summary>
        private string GetIconType(int scatterId)
        {
            var uiType = "scatter";
            if (_iconsConfig.JackpotScattersType.ContainsKey(scatterId))
            {
                uiType = _iconsConfig.JackpotScattersType[scatterId];
            }

            return uiType;
        }
    }
}
