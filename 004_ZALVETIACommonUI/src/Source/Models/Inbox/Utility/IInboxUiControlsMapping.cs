/*
 * Maps each data type to a function that returns the inbox UI control for it.
 */
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls;

namespace ZALVETIA.Common.UI.Model.Inbox
{
    public interface IInboxUiControlsMapping
    {
        Dictionary<Type, Func<IInboxUiControl>> DataTypeToUi { get; }
    }
}
