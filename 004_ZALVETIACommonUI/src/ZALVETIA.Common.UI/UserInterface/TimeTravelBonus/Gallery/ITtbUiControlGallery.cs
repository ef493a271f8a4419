/*
 * Each With method returns an ITtbUiControlGallery, so calls can chain, as in
 * WithTitle(t).WithRarityLevel(2).WithDescription(d).
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
    public interface ITtbUiControlGallery
    {
        ContainerNode ImagePlaceholder { get; }

        ITtbUiControlGallery WithDescription(string description);

        ITtbUiControlGallery WithRarityLevel(int rarityLevel);

        ITtbUiControlGallery WithTitle(string title);
    }
}
