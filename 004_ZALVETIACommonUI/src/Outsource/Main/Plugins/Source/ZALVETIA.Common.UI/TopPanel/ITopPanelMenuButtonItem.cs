/*
 * Disposable top-panel menu item exposing its button, name and scene object, with Load and
 * PostInitialize for setup.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    public interface ITopPanelMenuButtonItem : IDisposable
    {
        ButtonNode Button { get; }
        string ButtonName { get; }
        AbstractNode SceneObject { get; }

        void Load();

        void PostInitialize(string buttonName);
    }
}
