/*
 * Contract for controls that show time remaining until a DateTime.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ITimedUiControl
    {
        void SetRemainingTime(DateTime time);
    }
}
