/*
 * Takes a ProgressInfo to show a lobby slot's progress.
 */
using ZALVETIA.Common.UI.Model.Progress;

namespace ZALVETIA.Common.UI.UserInterface.Progress
{
    public interface ILobbySlotProgress
    {
        void SetProgress(ProgressInfo progress);
    }
}
