/*
 * Keeps the sticky icon controls on screen keyed by grid position, where X is the reel and Y is
 * the row. Adding an icon also adds it to the sticky scene container, and removing or clearing
 * detaches it from there as well. Other sticky classes consult this map to skip positions that
 * already hold an icon.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickyIconsHolder
{
    private Dictionary<Point, Slot320StickyIconUIControl> _stickyIcons;
    private readonly Slot320StickySceneHolder _sceneHolder;

    public Slot320StickyIconsHolder(Slot320StickySceneHolder sceneHolder)
    {
        _stickyIcons = new Dictionary<Point, Slot320StickyIconUIControl>();
        _sceneHolder = sceneHolder;
    }

    public bool IsExist(Point point)
    {
        return _stickyIcons.ContainsKey(point);
    }

    /// <summary>
    /// Returns a new dictionary holding the entries whose X equals the column, so the caller can
    /// change it without touching this holder.
    /// </summary>
    public IDictionary<Point, Slot320StickyIconUIControl> GetIconsFromColumn(int sourceColumnId)
    {
        var result = new Dictionary<Point, Slot320StickyIconUIControl>();
        var icons = _stickyIcons.Where(icon => icon.Key.X == sourceColumnId);
        foreach (var icon in icons)
        {
            result.Add(icon.Key, icon.Value);
        }

        return result;
    }

    public Slot320StickyIconUIControl GetIcon(Point point)
    {
        // Returns null when the point is absent, because FirstOrDefault yields a default pair.
        return _stickyIcons.FirstOrDefault(ip => point.Equals(ip.Key)).Value;
    }

    public void AddIcon(Slot320StickyIconUIControl icon, Point position)
    {
        _sceneHolder.AddItem(icon);
        _stickyIcons[position] = icon;
    }

    public void RemoveItem(Point point)
    {
        // Removing an unknown point is a no-op.
        if (_stickyIcons.ContainsKey(point))
        {
            _sceneHolder.RemoveItem(_stickyIcons[point]);
            _stickyIcons.Remove(point);
        }
    }

    public void UpdateItemPosition(Point point, Point updatedPosition)
    {
        if (!_stickyIcons.ContainsKey(point))
        {
            return;
        }

        var icon = _stickyIcons[point];
        _stickyIcons.Remove(point);
        if (_stickyIcons.ContainsKey(updatedPosition))
        {
            return;
        }

        _stickyIcons[updatedPosition] = icon;
    }

    public void ClearAll()
    {
        // Removes every child of the container, not only the icons registered here.
        _sceneHolder.RemoveAllItems();
        _stickyIcons.Clear();
    }
}
