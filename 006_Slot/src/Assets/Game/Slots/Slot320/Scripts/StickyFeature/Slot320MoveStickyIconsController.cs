/*
 * Animates sticky icons between reel columns, following the source-to-destination map in a respin
 * state. FlyIconsAsync handles columns moving to a higher index: it highlights the source reel,
 * and after a delay flies its icons to the destination and removes them from the holder.
 * MoveIconsAsync handles columns moving to a lower index: it slides the icons across and rewrites
 * their positions in the holder. Columns with no icons, or mapped to themselves, are skipped by
 * both methods. All per-column actions run as one parallel action on the frame pulse, and an
 * already-completed task is returned when there is nothing to animate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.BonusReel.Higlight;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot320.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Utils.Tweeners;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature
{
    public class Slot320MoveStickyIconsController
    {
        /// <summary>
        /// Passed to DelayAction before the icons of a column start flying, while the reel
        /// highlight is already running.
        /// </summary>
        private const int DelayBeforeMovingIcon = 700;

        private readonly Slot320StickyIconsHolder _iconHolder;
        private readonly IFramePulse _framePulse;
        private readonly Slot320ReelHighlightController _highlightController;
        private readonly IMultiReelEngine _reelEngine;

        public Slot320MoveStickyIconsController(
            Slot320ReelHighlightController highlightController, 
            Slot320StickyIconsHolder iconHolder,
            IMultiReelEngine reelEngine,
            IFramePulse framePulse
            )
        {
            _highlightController = highlightController;
            _reelEngine = reelEngine;
            _iconHolder = iconHolder;
            _framePulse = framePulse;
        }

        public Task FlyIconsAsync(Slot320ReSpinStateDto state, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var map in state.MovingColumns)
            {
                var sourceColumn = map.Key;
                var destinationColumn = map.Value;
                var columnIcons = _iconHolder.GetIconsFromColumn(sourceColumn);
                
                // Only upward moves, where source is less than destination, fly here. Downward
                // moves are handled by MoveIconsAsync.
                if (columnIcons.Any() && sourceColumn < destinationColumn)
                {
                    // The highlight task and the delayed flight run side by side. The column's
                    // action ends only when both are done.
                    var action = new ParallelInterval(
                        new LazyTaskAction(c => _highlightController.HighlightReelAsync(sourceColumn,c), token),
                        new SeriesAction(
                            new DelayAction(DelayBeforeMovingIcon),
                            GetIconsFlyingAnimationToColumn (columnIcons, destinationColumn)
                        )
                    );
                    actions.Add(action);
                }
            }
            
            if (actions.Any())
            {
                var parallelAction = new ParallelInterval(actions);
                return _framePulse.StartActionAsync(parallelAction, token);
            }
            
            return Task.CompletedTask;
        }

        public Task MoveIconsAsync(Slot320ReSpinStateDto state, CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();
            foreach (var map in state.MovingColumns)
            {
                var sourceColumn = map.Key;
                var destinationColumn = map.Value;
                var columnIcons = _iconHolder.GetIconsFromColumn(sourceColumn);
                
                // Only downward moves, where source is greater than destination, slide here.
                // Upward moves are handled by FlyIconsAsync.
                if (columnIcons.Any() && sourceColumn > destinationColumn)
                {
                    actions.Add(GetIconsMovingAnimationToColumn(columnIcons, destinationColumn));
                }
            }

            if (actions.Any())
            {
                var parallelAction = new ParallelInterval(actions);
                return _framePulse.StartActionAsync(parallelAction, token);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each icon keeps its row and moves to the destination column. The holder key is changed
        /// from the old point to the new one only after the move finishes, so until then the holder
        /// still reports the source position.
        /// </summary>
        private AbstractIntervalAction GetIconsMovingAnimationToColumn(
            IDictionary<Point, Slot320StickyIconUIControl> icons, int destinationColumnId)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
            {
                var toPosition = ComputeIconCoordinates(destinationColumnId, icon.Key.Y);
                var initialPosition = icon.Key;
                var updatedPosition = new Point(destinationColumnId, icon.Key.Y);
                // Each icon is set to "static" before it moves. The move uses linear interpolation
                // with a quadratic ease-in.
                var seq = new SeriesAction(
                    new FuncIntervalAction(() => { icon.Value.SetNodeState("static"); }),
                    new MoveToPosition(icon.Value, toPosition, 500f)
                        .WithInterpolateFunction(Vector2D.LinearInterpolation)
                        .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate),
                    new FuncIntervalAction(() => { _iconHolder.UpdateItemPosition(initialPosition, updatedPosition); })
                );
                actions.Add(seq);
            }

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Flown icons are not re-registered at the destination. After landing they switch from
        /// "anim" to "default" and are removed from the holder under their original key.
        /// </summary>
        private AbstractIntervalAction GetIconsFlyingAnimationToColumn(
            IDictionary<Point, Slot320StickyIconUIControl> icons, int destinationColumnId)
        {
            var actions = new List<AbstractIntervalAction>();

            foreach (var icon in icons)
            {
                var toPosition = ComputeIconCoordinates(destinationColumnId, icon.Key.Y);
                // The original point is captured so the later removal uses the key the icon was
                // stored under.
                var positionBeforeFly = icon.Key;
                actions.Add(new SeriesAction(
                    new FuncIntervalAction(() => { icon.Value.SetNodeState("anim"); }),
                    new MoveToPosition(icon.Value, toPosition, 0)
                    {
                        DurationInMilliseconds = 700f
                    }.WithInterpolateFunction(Vector2D.LinearInterpolation)
                        .WithTimeFunction(Quad.EaseInOnUnitIntervalDelegate),
                    new FuncIntervalAction(() => { icon.Value.SetNodeState("default"); }),
                    new FuncIntervalAction(() => { _iconHolder.RemoveItem(positionBeforeFly); })
                ));
            }

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Cell size comes from engine 1's symbol size for every reel. For example, a size of (200,
        /// 150) with reel 3 and row 1 gives (600, 150).
        /// </summary>
        private Vector2D ComputeIconCoordinates(int reel, int row)
        {
            var cellSize = _reelEngine.ReelEngines[1].ReelConfig.SymbolSize;
            return new Vector2D(reel * cellSize.X, row * cellSize.Y);
        }
    }
}
