/*
 * Generic map from grid points to controls. Each added control is also registered with the
 * positioned-item scene holder, so lookups and scene membership are managed together. GetIcon
 * returns null for an empty point, so callers can probe cells freely. RemoveIcons empties both the
 * map and the scene holder.
 */
using System.Collections.Generic;
using Monosyne;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290IconHolder<TControl> where TControl : ControlNode
    {
        private readonly Slot290PositionedItemSceneHolder _itemHolder;

        private readonly IDictionary<Point, TControl> _itemMap;

        public Slot290IconHolder(Slot290PositionedItemSceneHolder itemHolder)
        {
            _itemHolder = itemHolder;
            _itemMap = new Dictionary<Point, TControl>();
        }

        public void AddIcon(Point point, TControl icon)
        {
            _itemHolder.AddItem(icon);
            // Dictionary.Add throws on a duplicate point after the node was already passed to the
            // scene holder. Callers must remove the old icon at a point first.
            _itemMap.Add(point, icon);
        }

        public bool Exist(Point point)
        {
            return _itemMap.ContainsKey(point);
        }

        public TControl GetIcon(Point position)
        {
            if (_itemMap.ContainsKey(position))
            {
                return _itemMap[position];
            }

            return default(TControl);
        }

        public IEnumerable<TControl> GetIcons()
        {
            // Returns the live value view, so adding or removing icons while enumerating it throws
            // InvalidOperationException.
            return _itemMap.Values;
        }

        public void RemoveIcon(Point position)
        {
            if (Exist(position))
            {
                ControlNode control = _itemMap[position];
                _itemHolder.RemoveItem(control);
                _itemMap.Remove(position);
            }
        }

        public void RemoveIcons()
        {
            _itemMap.Clear();
            // RemoveAllItems clears the whole scene holder, not just the controls tracked in this
            // map.
            _itemHolder.RemoveAllItems();
        }
    }
}
