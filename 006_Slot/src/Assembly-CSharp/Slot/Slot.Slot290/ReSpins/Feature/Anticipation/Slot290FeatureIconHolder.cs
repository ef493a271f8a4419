/*
 * Tracks feature icon nodes by grid position and registers each one with the shared
 * positioned-item scene holder. IsExist lets callers avoid landing twice on one cell.
 */
using Monosyne;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation
{
    public class Slot290FeatureIconHolder
    {
        private readonly Slot290PositionedItemSceneHolder _itemsHolder;

        private readonly Dictionary<Point, ControlNode> _icons;

        public Slot290FeatureIconHolder(Slot290PositionedItemSceneHolder itemsHolder)
        {
            _itemsHolder = itemsHolder;
            _icons = new Dictionary<Point, ControlNode>();
        }

        public bool IsExist(Point position)
        {
            return _icons.ContainsKey(position);
        }

        public void AddIcon(ControlNode icon, Point position)
        {
            _itemsHolder.AddItem(icon);
            // The indexer replaces any earlier entry at this position instead of throwing.
            // Slot290IconHolder.AddIcon uses Add and does throw.
            _icons[position] = icon;
        }

        public void RemoveIcon(Point position)
        {
            // Removing a position that holds no icon does nothing.
            if (_icons.ContainsKey(position))
            {
                ControlNode icon = _icons[position];
                _itemsHolder.RemoveItem(icon);
                _icons.Remove(position);
            }
        }
    }
}
