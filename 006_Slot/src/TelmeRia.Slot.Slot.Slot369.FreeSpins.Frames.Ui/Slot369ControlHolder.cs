/*
 * Keeps a map from point strings to scene controls and keeps the positioned scene holder in step
 * with it. Adding a control also adds it to the scene, and removing or cleaning takes controls
 * back out of the scene. The subclasses each fix the control type.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui
{
    public class Slot369ControlHolder<T> where T : AbstractNode
    {
        readonly Slot290PositionedItemSceneHolder _positionedHolder;
        Dictionary<string, T> _items;

        public Slot369ControlHolder(Slot290PositionedItemSceneHolder positionedHolder)
        {
            _positionedHolder = positionedHolder;
            _items = new Dictionary<string, T>();
        }

        /// <summary>
        /// Adding at a point that is already used first takes the previous control out of the
        /// scene, so each point has at most one live control.
        /// </summary>
        public void Add(string point, T control)
        {
            if (Has(point))
            {
                var lastControl = Get(point);
                _positionedHolder.RemoveItem(lastControl);
            }

            _items[point] = control;
            _positionedHolder.AddItem(control);
        }

        public bool Has(string point)
        {
            return _items.ContainsKey(point);
        }

        /// <summary>
        /// Get uses the dictionary indexer, so removing a point that is not registered throws
        /// KeyNotFoundException. Callers should check Has first.
        /// </summary>
        public void Remove(string point)
        {
            var control = Get(point);
            _positionedHolder.RemoveItem(control);
            _items.Remove(point);
        }

        /// <summary>
        /// Same as Remove, but the control is detached through RemoveItemNoDispose, so it can be
        /// reused or moved elsewhere.
        /// </summary>
        public void RemoveNoDispose(string point)
        {
            var control = Get(point);
            _positionedHolder.RemoveItemNoDispose(control);
            _items.Remove(point);
        }

        public T Get(string point)
        {
            return _items[point];
        }

        /// <summary>
        /// Returns the live internal dictionary and not a copy. Calling Add, Remove or Clean while
        /// iterating over it invalidates the enumeration.
        /// </summary>
        public Dictionary<string, T> GetAll()
        {
            return _items;
        }

        public void Clean()
        {
            foreach(var item in _items)
            {
                _positionedHolder.RemoveItem(item.Value);
            }
            _items.Clear();
        }
    }
}
