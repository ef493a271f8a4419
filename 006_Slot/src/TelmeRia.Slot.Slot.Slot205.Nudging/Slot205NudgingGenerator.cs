/*
 * Builds a nudged icon list for one reel and sends a Slot175NudgingEvent with the reel and the
 * chosen direction. Wild icons in the input are first replaced in place by 23. A random direction
 * and a random icon from 6 to 11 are then chosen. The new icon enters at one end and the icon at
 * the other end is dropped, so the count stays the same.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot175;
using Monosyne.Ext.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot205.Nudging;

internal class Slot205NudgingGenerator
{
    private readonly IEventAggregator _eventAggregator;
    
    private readonly List<int> _directions = [-1, 1];
    private readonly List<int> _possibleIcons =
    [
        6,
        7,
        8,
        9,
        10,
        11
    ];

    public Slot205NudgingGenerator(IEventAggregator eventAggregator)
    {
        _eventAggregator = eventAggregator;
    }

    public List<int> Generate(List<int> icons, int reel)
    {
        SeparateHighWildIcon(icons);
        
        var direction = _directions.RandomElement();
        var icon = _possibleIcons.RandomElement();
        var newIcons = new List<int>(icons);
        
        // With icons [1,2,3] and icon 7, direction -1 gives [7,1,2] and direction 1 gives [2,3,7].
        if (direction == -1)
        {
            newIcons.Insert(0, icon);
            newIcons.RemoveAt(newIcons.Count - 1);
        }
        else
        {
            newIcons.Add(icon);
            newIcons.RemoveAt(0);
        }
        
        // Sent without awaiting, before the new list is returned.
        _eventAggregator.SendMessageAsync(new Slot175NudgingEvent(reel, direction));
        
        return newIcons;
    }
    
    /// <summary>
    /// This method changes the caller's list, not a copy, so the caller also sees 23 where wilds
    /// were.
    /// </summary>
    private void SeparateHighWildIcon(List<int> icons)
    {
        for (var i = 0; i < icons.Count; i++)
        {
            if (Slot205Constants.WildIconIds.Contains(icons[i]))
                icons[i] = 23;
        }
    }
}
