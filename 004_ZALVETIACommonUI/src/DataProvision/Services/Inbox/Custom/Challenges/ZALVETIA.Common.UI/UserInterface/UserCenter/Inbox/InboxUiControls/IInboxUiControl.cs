/*
 * Base contract for inbox item controls: a disposable scroll item holding a read-write handling
 * strategy.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.MVC;
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface IInboxUiControl : IScrollItem, IDisposable
    {
        IInboxItemHandlingStrategy Strategy { get; set; }
    }
}
