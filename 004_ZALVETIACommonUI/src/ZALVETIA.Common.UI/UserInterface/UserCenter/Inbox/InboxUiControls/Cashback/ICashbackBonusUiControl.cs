/*
 * Cashback bonus inbox item contract covering message, name, a picture loaded from a URL, a text
 * or no-text view, coin value and collect button state. Its event passes an
 * IInboxItemHandlingStrategy.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.MVC;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Cashback
{
    public interface ICashbackBonusUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        event Action<IInboxItemHandlingStrategy> OnCollectCashbackBonusButtonClicked;
        void SetMessage(string message);
        void SetName(string name);
        Task SetPackagePictureAsync(string url);
        void SetTextView(bool hasText);
        void SetCoinsValue(double value);
        void SetCollectButtonState(bool isCollect);
        /// <summary>
        /// The subscribe and unsubscribe pair attaches and detaches the collect button handler.
        /// </summary>
        void SubscribeCollectButton();
        void UnsubscribeCollectButton();
    }
}
