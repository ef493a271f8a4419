using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.MainPageProgression
{
    /// <summary>
    /// A progression point with the threads that lead from it to other points (by the other point's index): a thread is
    /// shown when both its points are collected.
    /// </summary>
    public class ProgressionEvidencePointThread : ProgressionEvidencePoint
    {
        private readonly Dictionary<int, Action> _threadsToPoints;

        public ProgressionEvidencePointThread(int index, Action activatePointAction, Dictionary<int, Action> threadsToPoints)
            : base(index, activatePointAction)
        {
            _threadsToPoints = threadsToPoints;
        }

        public void ActivateThreadsToCollectedPoints(List<int> collectedPointIds)
        {
            foreach (var thread in _threadsToPoints)
            {
                if (collectedPointIds.Contains(thread.Key))
                {
                    thread.Value();
                }
            }
        }
    }
}
