/*
 * Promocode inbox item contract: shows a ushort percent value and a trimmed bonus name.
 */
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    public interface IPromocodeUiControl : IInboxUiControl, IScrollItem, IDisposable
    {
        void SetPercentValue(ushort value);

        void SetTrimmedPromocodeBonusName(string name);
    }
}
