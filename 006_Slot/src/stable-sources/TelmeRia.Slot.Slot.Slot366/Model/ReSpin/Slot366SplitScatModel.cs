/*
 * Holds the blue split scatters of a respin as new and old lists, shaped like the green collect
 * model but recording a multiplier together with an initial value and a final value.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Model.ReSpin
{
    /// <summary>
    /// Immutable once built. The constructor only copies its five arguments, so FinalValue is not
    /// worked out from InitialValue and Multiplier here.
    /// </summary>
    public class Slot366SplitScatInfo
    {
        public int IconId { get; }
        public Point Position { get; }
        public int Multiplier { get; }
        public int InitialValue { get; }
        public int FinalValue { get; }

        public Slot366SplitScatInfo(int iconId, Point position, int multiplier, int initialValue, int finalValue)
        {
            IconId = iconId;
            Position = position;
            Multiplier = multiplier;
            InitialValue = initialValue;
            FinalValue = finalValue;
        }
    }

    public class Slot366SplitScatModel
    {
        /// <summary>
        /// Both lists start empty and cannot be replaced, only appended to.
        /// </summary>
        public List<Slot366SplitScatInfo> NewBlueScats { get; } = new List<Slot366SplitScatInfo>();
        public List<Slot366SplitScatInfo> OldBlueScats { get; } = new List<Slot366SplitScatInfo>();

        public void AddNewScat(Slot366SplitScatInfo item) => NewBlueScats.Add(item);
        public void AddOldScat(Slot366SplitScatInfo item) => OldBlueScats.Add(item);
    }
}
