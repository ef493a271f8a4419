/*
 * Disposable top-panel menu layout that is initialized asynchronously and exposes its scene object
 * and a lookup of buttons by name.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    public interface ITopPanelMenuLayout : IDisposable
    {
        Task InitializeAsync();

        AbstractNode AsSceneObject { get; }

        ButtonNode GetButtonByName(string buttonName);
    }
}
