/*
 * Holds the green collect scatters of a respin in two lists, new and old, each entry carrying an
 * icon id, a grid position and a scatter value.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Model.ReSpin
{
    /// <summary>
    /// Immutable: the constructor sets all three values and nothing changes them afterwards.
    /// </summary>
    public class Slot366CollectScatInfo
    {
        public int IconId { get; }
        public Point Position { get; }
        public int ScatValue { get; }

        public Slot366CollectScatInfo(int iconId, Point position, int scatValue)
        {
            IconId = iconId;
            Position = position;
            ScatValue = scatValue;
        }
    }

    public class Slot366CollectScatModel
    {
        /// <summary>
        /// Both lists start empty and are get-only, so they are never null. The Add methods append
        /// items without checking for duplicates.
        /// </summary>
        public List<Slot366CollectScatInfo> NewGreenScats { get; } = new List<Slot366CollectScatInfo>();
        
        public List<Slot366CollectScatInfo> OldGreenScats { get; } = new List<Slot366CollectScatInfo>();

        public void AddNewScat(Slot366CollectScatInfo item)
        {
            NewGreenScats.Add(item);
        }
        
        public void AddOldScat(Slot366CollectScatInfo item)
        {
            OldGreenScats.Add(item);
        }
    }
}
