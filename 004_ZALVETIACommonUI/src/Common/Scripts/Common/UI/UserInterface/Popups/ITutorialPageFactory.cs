/*
 * Two page factory contracts indexed by int: one synchronous and constrained to
 * ScrollItemUiControl, the other returning a Task and constrained to UiControl.
 */
using Slots.Common.Scene;
using System.Threading.Tasks;
using Slots.Common.Screen;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public interface ITutorialPageFactory
    {
        T GetPage<T>(int index) where T : ScrollItemUiControl;
    }

    public interface ITutorialPageFactoryAsync
    {
        Task<T> GetPageAsync<T>(int index) where T : UiControl;
    }
}
