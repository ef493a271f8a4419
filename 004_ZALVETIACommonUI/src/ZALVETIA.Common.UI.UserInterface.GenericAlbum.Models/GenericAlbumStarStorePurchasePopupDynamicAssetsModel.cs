/*
 * Holds the background, claim background and header background containers of a star store purchase
 * popup, set once by the constructor and never reassigned.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models;

public class GenericAlbumStarStorePurchasePopupDynamicAssetsModel
{
    public readonly ContainerNode BackgroundHolder;
    public readonly ContainerNode ClaimBackgroundHolder;
    public readonly ContainerNode HeaderBackgroundHolder;

    public GenericAlbumStarStorePurchasePopupDynamicAssetsModel(
        ContainerNode backgroundHolder,
        ContainerNode claimBackgroundHolder,
        ContainerNode headerBackgroundHolder)
    {
        // No argument is checked, so a null passed in stays null.
        BackgroundHolder = backgroundHolder;
        ClaimBackgroundHolder = claimBackgroundHolder;
        HeaderBackgroundHolder = headerBackgroundHolder;
    }
}
