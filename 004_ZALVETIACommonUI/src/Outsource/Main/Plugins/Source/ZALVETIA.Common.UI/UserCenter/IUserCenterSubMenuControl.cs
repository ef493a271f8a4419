/*
 * Disposable, clickable user-center sub-menu control with a root node.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.UserCenter
{
    public interface IUserCenterSubMenuControl : IDisposable
    {
        event Action OnClicked;

        AbstractNode Root { get; }
    }
}
