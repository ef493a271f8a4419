/*
 * Special offer inbox item contract covering offer name, double price and coin amount, an int TRS
 * amount, and disabling of the buy button.
 */
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ILanriroBonusSpecialOfferUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetPersonalOfferBuyButtonStateDisable();

        void SetPersonalOfferCoinsAmountMessage(double value);

        void SetPersonalOfferName(string name);

        void SetPersonalOfferPrice(double price);

        void SetPersonalOfferTRSAmount(int value);
    }
}
