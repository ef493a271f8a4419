/*
 * Contract for an extra-picks inbox item that shows an amount and a user name and raises
 * OnClaimClicked with an IInboxItemHandlingStrategy.
 */
using System;
using ZALVETIA.Common.UI.Model.Inbox;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IExtraPicksUiControl
    {
        event Action<IInboxItemHandlingStrategy> OnClaimClicked;

        /// <summary>
        /// It does not extend IInboxUiControl, so it declares its own Strategy property.
        /// </summary>
        IInboxItemHandlingStrategy Strategy { get; set; }

        void SubscribeButton();

        void UnSubscribeButton();

        void SetExtraPicksAmount(int amount);

        void SetUserName(string name);

        void SetCollectButtonState();
    }
}
