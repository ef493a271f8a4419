/*
 * Describes one fall step: the reel view before the fall, the icons removed from the bottom line,
 * and movements recorded between flat reel positions after conversion to reel and line
 * coordinates.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public class FallenIconsItemModel
    {
        public IList<FallenIconMovement> MovedIcons { get; } = new List<FallenIconMovement>();
        public IList<IconIndex> RemovedIcons { get; } = new List<IconIndex>();
        public List<List<int>> InitialViewReels { get; }
        public bool HasRemovedIcons => !RemovedIcons.IsNullOrEmpty();
        public bool HasMovedIcons => !MovedIcons.IsNullOrEmpty();

        public FallenIconsItemModel(List<List<int>> viewReels, IList<int> removedIcons)
        {
            InitialViewReels = viewReels;
            var lastLineNumber = InitialViewReels[0].Count - 1;
            for (int i = 0; i < removedIcons.Count; i++)
            {
                RemovedIcons.Add(new IconIndex(i, lastLineNumber, removedIcons[i], true));
            }
        }

        public void AddMovement(int sourcePosition, int targetPosition)
        {
            // Both positions are resolved against the initial view, so the recorded icon id is the
            // one that stood at the source before the fall.
            var sourceIndex = InitialViewReels.GetIndex(sourcePosition);
            var targetIndex = InitialViewReels.GetIndex(targetPosition);

            MovedIcons.Add(new FallenIconMovement(sourceIndex.DrawableIndex, new Point(sourceIndex.Reel, sourceIndex.Line), new Point(targetIndex.Reel, targetIndex.Line)));
        }
    }
}
