/*
 * Gift coupon inbox item contract: a coin amount, trimmed name text and a read-write
 * collect-enabled flag.
 */
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Coins
{
    public interface IGiftCouponUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        bool CollectButtonEnabled { get; set; }

        void SetCoins(double value);

        void SetTrimmedNameTextArial(string value);
    }
}
