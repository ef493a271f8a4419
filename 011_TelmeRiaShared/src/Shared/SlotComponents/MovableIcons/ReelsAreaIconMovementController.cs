/*
 * Tracks movable icons by reel grid position. The icon nodes are placed in a named container of
 * the slot scene, at the reel engine's coordinates for each cell. A move first re-keys the icon in
 * the dictionary. It then plays a sequence on the frame pulse: the source cell's reel icon is set
 * to EmptyIconId, the node slides linearly with duration 1000, and the target cell gets the icon
 * id that the source cell held when the move was requested. The container is looked up lazily on
 * first use. Removal detaches the node and disposes the icon.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static TelmeRia.Shared.Slot.ReelEngineInfra.ReelEngineExtensions;

namespace TelmeRia.Shared.Slot.Components.MovableIcons
{
    public class ReelsAreaIconMovementController: IIconMovementController, IDisposable
    {
        /// <summary>
        /// The keys are grid positions, so each cell holds at most one icon.
        /// </summary>
        protected readonly IDictionary<Point, IMovableIcon> _icons = new Dictionary<Point, IMovableIcon>();
        protected readonly IFramePulse _framePulse;
        protected readonly IReelEngine _reelEngine;
        protected readonly int EmptyIconId;
        private readonly Lazy<ContainerNode> _container;

        /// <summary>
        /// Returns a new list, so callers can add or remove icons while iterating over it.
        /// </summary>
        public IList<Point> ExistingPositions => _icons.Keys.ToList();

        public ReelsAreaIconMovementController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, string containerName, int emptyIconId)
        {
            _framePulse = framePulse;
            _reelEngine = reelEngine;
            EmptyIconId = emptyIconId;
            // Deferred until the first add or removal, so the controller can be built before the
            // slot scene exists.
            _container = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(containerName));
        }

        public virtual void AddIcon(IMovableIcon icon, Point position)
        {
            // Adding to an occupied position throws, and the icon that is already there stays in
            // place.
            if (IsExists(position))
            {
                throw new InvalidOperationException();
            }
            
            _icons.Add(position, icon);
            SetIconPosition(icon, position);
        }

        public IMovableIcon GetIcon(Point position)
        {
            // An unknown position throws KeyNotFoundException. Call IsExists first when the
            // position may be empty.
            return _icons[position];
        }

        public bool IsExists(Point position)
        {
            return _icons.ContainsKey(position);
        }

        public virtual Task MoveAsync(Point source, Point target, CancellationToken token)
        {
            // A token that is already cancelled returns before any change, so the icon keeps its
            // source position.
            if (token.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            // Re-keying happens synchronously before the animation, so IsExists and GetIcon
            // already report the target while the icon is still moving. The target must hold no
            // icon, or Dictionary.Add throws.
            MoveIconInternal(source, target);

            var icon = GetIcon(target);
            var iconPosition = GetIconPosition(target);
            var moveAction = GetMoveAction(icon.Node, iconPosition);
            // Read now, before the sequence sets the source cell to EmptyIconId.
            var iconId = GetIconId(source);

            return _framePulse.StartActionAsync(new SequenceInterval(GetSetIconAction(source, EmptyIconId), moveAction, GetSetIconAction(target, iconId)), token);
        }

        protected virtual Vector2D GetIconPosition(Point target)
        {
            return _reelEngine.GetIconPositionOnReels(target);
        }

        protected virtual InterpolateIntervalAction<Vector2D> GetMoveAction(AbstractNode source, Vector2D targetPosition)
        {
            return new MoveToPosition(source, targetPosition, 1000).WithInterpolateFunction(Vector2D.LinearInterpolationDelegate);
        }

        protected virtual int GetIconId(Point position)
        {
            return _reelEngine.GetStopedIconIndex(position.X, position.Y);
        }

        protected virtual AbstractIntervalAction GetSetIconAction(Point position, int iconId)
        {
            return new FuncIntervalAction(() => _reelEngine.SetIconId(position.X, position.Y, iconId), true);
        }

        private void MoveIconInternal(Point source, Point target)
        {
            var icon = GetIcon(source);
            _icons.Remove(source);
            _icons.Add(target, icon);
            icon.CurrentPosition = target;
        }

        public void RemoveIcon(Point position)
        {
            if (_icons.TryGetValue(position, out var icon))
            {
                _icons.Remove(position);
                _container.Value.RemoveChild(icon.Node);
                icon.Dispose();
            }
        }

        public void RemoveIcons()
        {
            // Keys are copied first, because RemoveIcon changes the dictionary during the loop.
            foreach (var position in _icons.Keys.ToList())
            {
                RemoveIcon(position);
            }
        }

        protected void SetIconPosition(IMovableIcon icon, Point position)
        {
            // The node is added to the container before its position is set. Calling this twice
            // for the same icon therefore adds its node again.
            _container.Value.AddChild(icon.Node);
            var iconPosition = GetIconPosition(position);
            icon.Node.TransformModel.Position = iconPosition;
            icon.CurrentPosition = position;
        }

        public void Dispose()
        {
            RemoveIcons();
        }
    }
}
