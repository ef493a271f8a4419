using ZALVETIA.Common.UserInterface.Overlay;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Factory
{
    /// <summary>
    /// What every screen factory stands on: the UI control factory that creates the scenes and the loading overlay
    /// that locks the screen while a scene's assets load.
    /// </summary>
    public abstract class ScreenFactoryBase
    {
        protected ScreenFactoryBase(ILoadingOverlayController loadingOverlayManager, IUiControlFactory controlFactory)
        {
            LoadingOverlayManager = loadingOverlayManager;
            ControlFactory = controlFactory;
        }

        protected ILoadingOverlayController LoadingOverlayManager { get; }

        protected IUiControlFactory ControlFactory { get; }
    }
}
