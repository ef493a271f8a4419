/*
 * Promocode inbox item with a replaceable background node and read-only Bounds of type Monosyne
 * Rectangle.
 */
using System;
using ZALVETIA.Common.UserInterface.UserCenter.Inbox;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    public interface IPromocodeWithBgUiControl : IInboxUiControl, IScrollItem, IDisposable
    {

        void SetBackground(AbstractNode abstractNode);

        Rectangle Bounds { get; }
    }
}
