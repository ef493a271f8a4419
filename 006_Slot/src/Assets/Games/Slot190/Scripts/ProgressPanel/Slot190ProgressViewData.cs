using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    /// <summary>
    /// What the slot 190 progress panel shows: the level and its number of points, the point reached, whether the
    /// progress starts clean, and the icons that fly to the panel.
    /// </summary>
    public class Slot190ProgressViewData
    {
        public Slot190ProgressViewData(int levelNumber, int levelSize, Slot190ProgressPoint currentPoint, bool isCleanStart,
            IList<IconIndex> iconsToAnimate)
        {
            LevelNumber = levelNumber;
            LevelSize = levelSize;
            CurrentPoint = currentPoint;
            IsCleanStart = isCleanStart;
            IconsToAnimate = iconsToAnimate;
        }

        public int LevelNumber { get; }

        public int LevelSize { get; }

        public Slot190ProgressPoint CurrentPoint { get; }

        public bool IsCleanStart { get; }

        public IList<IconIndex> IconsToAnimate { get; }
    }
}
