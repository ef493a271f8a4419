/*
 * Keeps a grid of UI items keyed by their position and places them in a scene container that is
 * looked up by name, by default "fs_slot_anim". Items are added at a fixed position, moved by an
 * interpolated animation driven by the frame pulse, or removed and disposed. The dictionary is the
 * only record of which position holds which item, so every add, move and remove goes through it
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot276.Movable
{
    public class SlotAreaItemMovableController<TItem> : ISlotAreaItemMovableController<TItem>, IDisposable
        where TItem : UiControl

    {
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Deferred so the scene lookup happens on the first add or remove, not at construction,
        /// when the scene may not exist yet.
        /// </summary>
        private readonly Lazy<ContainerNode> _container;
        public IList<Vector2D> ExistingPositions => Items.Keys.ToList();

        /// <summary>
        /// Holds at most one item per position; the key is the item's logical slot, which a move
        /// updates at once.
        /// </summary>
        protected readonly IDictionary<Vector2D, TItem> Items = new Dictionary<Vector2D, TItem>();

        public SlotAreaItemMovableController(
            IFramePulse framePulse,
            [NotNull] ISlotSceneProvider slotSceneProvider,
            string containerName = "fs_slot_anim")
        {
            _framePulse = framePulse;

            _container = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>(containerName));
        }

        public void AddItem(TItem icon, Vector2D position)
        {
            // A second item at an occupied position is rejected rather than replaced.
            if (IsExists(position)) throw new InvalidOperationException();

            Items.Add(position, icon);

            SetIconToPosition(icon, position);
        }

        /// <summary>
        /// When nothing sits at the position, item comes back as null, which MoveAsync relies on.
        /// </summary>
        public void TryGetItem(Vector2D position, out TItem item)
        {
            Items.TryGetValue(position, out item);
        }

        public List<TItem> GetItems() => Items.Values.ToList();

        public bool IsExists(Vector2D position) => Items.ContainsKey(position);

        public virtual Task MoveAsync(Vector2D source, Vector2D target, Func<Vector2D, Vector2D, float, Vector2D> interpolateFunction,
            CancellationToken token, int duration = 1000)
        {
            token.ThrowIfCancellationRequested();
            TryGetItem(source, out TItem icon);
            if (icon == null) throw new InvalidOperationException();

            // The item is re-keyed before the animation starts, so lookups at the target succeed
            // while it is still moving; cancelling the token does not undo this.
            Items.Remove(source);
            Items[target] = icon;

            InterpolateIntervalAction<Vector2D> moveAction =
                new MoveToPosition(icon, target, duration).WithInterpolateFunction(interpolateFunction);

            return _framePulse.StartActionAsync(moveAction, token);
        }

        public void RemoveItem(Vector2D position)
        {
            if (!Items.TryGetValue(position, out TItem icon))
                return;

            Items.Remove(position);
            // The node is removed from the container and disposed, so a removed item must not be
            // reused.
            _container.Value.RemoveChild(icon, ComponentRemoveMode.Dispose);
        }

        public void RemoveItems()
        {
            // The keys are copied first because RemoveItem changes the dictionary during the loop.
            foreach (Vector2D position in Items.Keys.ToList())
                RemoveItem(position);
        }

        public void Dispose()
        {
            RemoveItems();
        }

        private void SetIconToPosition(AbstractNode icon, Vector2D position)
        {
            _container.Value.AddChild(icon);
            icon.TransformModel.Position = position;
        }
    }
}
