/*
 * Wraps a lock overlay node that is shown with a level string and hidden again, and is disposed by
 * its owner when done.
 */
using System;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;

namespace ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems
{
    public interface ILobbyLockOverlayUiControl: IDisposable
    {
        AbstractNode Node { get; }

        void Show(string level);
        
        void Hide();
    }
}
