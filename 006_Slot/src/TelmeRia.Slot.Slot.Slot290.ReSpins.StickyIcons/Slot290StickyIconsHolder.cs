/*
 * Tracks sticky icons by their anchor cell, together with their size and node. It keeps the scene
 * container in step by adding or disposing nodes through the item scene holder. The controller
 * calls IsExist before placing new icons, so an icon blocks every cell of its rectangle, not just
 * its anchor.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconsHolder
    {
        private readonly Slot290PositionedItemSceneHolder _itemsHolder;
        /// <summary>
        /// The key is the top-left grid cell; the pair holds the size in reels and rows and the
        /// placed node.
        /// </summary>
        private readonly Dictionary<Point, KeyValuePair<Size, ControlNode>> _icons = new Dictionary<Point, KeyValuePair<Size, ControlNode>>();

        public Slot290StickyIconsHolder(Slot290PositionedItemSceneHolder itemsHolder)
        {
            _itemsHolder = itemsHolder;
        }

        public IEnumerable<KeyValuePair<Size, ControlNode>> GetIcons(IEnumerable<Point> points)
        {
            return _icons.Where(ip => points.Contains(ip.Key)).Select(ip => ip.Value);
        }

        public KeyValuePair<Size, ControlNode> GetIcon(Point point)
        {
            // A point that is not an anchor yields a default pair, whose node is null.
            return _icons.FirstOrDefault(ip => point.Equals(ip.Key)).Value;
        }

        public Size GetSize(Point point)
        {
            // Throws KeyNotFoundException when the point is not an anchor, even if an icon covers
            // it.
            return _icons[point].Key;
        }
        
        public bool IsExist(Point point)
        {
            // Anchor (1, 0) with width 2 and height 3 covers reels 1 to 2 and rows 0 to 2, so (2,
            // 2) counts as existing while (3, 0) does not.
            return _icons.ContainsKey(point) || _icons.Any(e => e.Key.X <= point.X && e.Key.Y <= point.Y
                                                                 && e.Value.Key.Height + e.Key.Y > point.Y
                                                                 && e.Value.Key.Width + e.Key.X > point.X);
        }
        
        public void AddIcon(ControlNode icon, Point position, Size size)
        {
            _itemsHolder.AddItem(icon);
            _icons[position] = new KeyValuePair<Size, ControlNode>(size, icon);
        }

        public void RemoveItem(Point point)
        {
            if (_icons.ContainsKey(point))
            {
                var icon = _icons[point];
                // Disposes the node as it leaves the container, then drops the entry.
                _itemsHolder.RemoveItem(icon.Value);
                _icons.Remove(point);
            }
        }

        public void ClearAll()
        {
            // Disposes every child of the container, including nodes that were not added through
            // this holder.
            _itemsHolder.RemoveAllItems();
            _icons.Clear();
        }
    }
}
