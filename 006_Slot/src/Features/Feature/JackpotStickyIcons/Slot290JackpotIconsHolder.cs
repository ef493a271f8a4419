/*
 * Tracks jackpot icons by cell and mirrors every add and remove into the shared sticky icons
 * holder, so that the jackpot map and the sticky holder stay in step.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Icon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;

public class Slot290JackpotIconsHolder
{
    private readonly Slot290StickyIconsHolder _stickyIconsHolder;

    private readonly IDictionary<Point, Slot290JackpotIconUiControl> _icons;

    public Slot290JackpotIconsHolder(Slot290StickyIconsHolder stickyIconsHolder)
    {
        _stickyIconsHolder = stickyIconsHolder;
        _icons = new Dictionary<Point, Slot290JackpotIconUiControl>();
    }

    public void AddIcon(Point position, Slot290JackpotIconUiControl icon)
    {

        // Clearing the cell first keeps Dictionary.Add from throwing on a duplicate key and stops
        // the sticky holder from receiving a second icon at the same position.
        RemoveIcon(position);

        _stickyIconsHolder.AddIcon(icon, position, new Size(1, 1));

        _icons.Add(position,icon);
    }
    public bool Exist(Point point)
    {
        return _icons.ContainsKey(point);
    }
    public Slot290JackpotIconUiControl? GetIcon(Point position)
    {
        if (_icons.ContainsKey(position))
        {
            return _icons[position];
        }
        return null;
    }
    public IEnumerable <Slot290JackpotIconUiControl> GetIcons()
    {
        // Returns the dictionary's live value view rather than a copy, so changing the holder
        // while a caller enumerates it makes that enumeration throw.
        return _icons.Values;
    }
    public void RemoveIcon(Point position)
    {
        if (_icons.ContainsKey(position))
        {
            _icons.Remove(position);
        }
        if (_stickyIconsHolder.IsExist(position))
        {
            _stickyIconsHolder.RemoveItem(position);
        }
    }
    public void RemoveAllIcons()
    {
        _icons.Clear();
        _stickyIconsHolder.ClearAll();
    }
}
