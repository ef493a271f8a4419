/*
 * Album button badge states; None is value 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon
{
    public enum AlbumButtonBadge
    {
        None,
        Loading,
        Maintenance,
        ReadyToShop,
        New,
        Locked
    }
}
