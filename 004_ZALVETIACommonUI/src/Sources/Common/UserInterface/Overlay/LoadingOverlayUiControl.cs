using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UserInterface.Overlay
{
    /// <summary>The loading spinner that a screen shows over a part of it while that part's content loads; the
    /// screen places it and disposes it when the content is there.</summary>
    [NotUniquePerMoment(3)]
    [SceneResource("Overlay/loadingOverlay.object")]
    public class LoadingOverlayUiControl : UiControl
    {
        public LoadingOverlayUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
    }
}
