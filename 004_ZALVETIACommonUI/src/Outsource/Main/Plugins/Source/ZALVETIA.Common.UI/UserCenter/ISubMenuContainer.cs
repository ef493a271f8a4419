/*
 * Disposable sub-menu container with placeholders for the tutorial and close buttons.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.UserCenter
{
    public interface ISubMenuContainer : IDisposable
    {
        ContainerNode TutorialButtonPlaceholder { get; }

        ContainerNode CloseButtonPlaceholder { get; }
    } 
}
