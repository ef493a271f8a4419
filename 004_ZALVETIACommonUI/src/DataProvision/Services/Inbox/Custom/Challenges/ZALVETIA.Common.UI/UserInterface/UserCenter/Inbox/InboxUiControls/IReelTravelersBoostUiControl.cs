/*
 * Claim-button contract for a reel travelers boost inbox item. Like IExtraPicksUiControl, it
 * declares Strategy itself rather than extending IInboxUiControl.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IReelTravelersBoostUiControl
    {
        event Action<IInboxItemHandlingStrategy> OnClaimClicked;

        IInboxItemHandlingStrategy Strategy { get; set; }

        void SubscribeButton();

        void UnSubscribeButton();

        void SetCollectButtonState();
    }
}
