using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SkinSpin
{
    /// <summary>One page dot of the skin spin gallery's paginator, laid out in a row; its width spaces the row.</summary>
    [NotUniquePerMoment]
    [SceneResource("SkinSpinBooster/galleryPopup/galleryDot.object")]
    public class SkinSpinGalleryDotUiControl : LayoutElementUiControl
    {
        public SkinSpinGalleryDotUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) { }

        public int Width => BoundingRect.Width;
    }
}
