/*
 * Extends the challenge inbox control with custom challenge assets and a completed-state
 * description. The repeated base interfaces are already implied by IInboxChallengeUiControl.
 */
using ZALVETIA.Common.UserInterface.Challenges.Custom.Assets;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IInboxCustomChallengeUiControl : IInboxChallengeUiControl, IInboxUiControl, Monosyne.MVC.IScrollItem, System.IDisposable
    {
        void SetChallengeAssets(CustomChallengeInboxAssets assets);

        void SetCompletedStateDescription(string description);
    }
}
