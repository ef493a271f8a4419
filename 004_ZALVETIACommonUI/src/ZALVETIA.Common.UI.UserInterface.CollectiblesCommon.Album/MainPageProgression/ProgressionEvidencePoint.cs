using System;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album.MainPageProgression
{
    /// <summary>A point of an album's progression (a set, by index) with the scene states that show it reached and not reached.</summary>
    public class ProgressionEvidencePoint
    {
        public int Index { get; }

        public Action ActivatePointAction { get; }

        public Action DeactivatePointAction { get; }

        public ProgressionEvidencePoint(int index, Action activatePointAction, Action deactivatePointAction = null)
        {
            Index = index;
            ActivatePointAction = activatePointAction;
            DeactivatePointAction = deactivatePointAction;
        }
    }
}
