/*
 * Inbox accept-all control: pending and confirmed invite counts as doubles, a pending-invite flag,
 * and an accepted state for the accept-all button.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IAcceptAllUiControl : IInboxUiControl
    {
        void SetPendingInviteCount(double value);
        void AcceptAllButton_Accepted();
        void SetConfirmedInviteCount(double value);
        void SetPendingInvite(bool isAccepted);
    }
}
