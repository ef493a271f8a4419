/*
 * Two kinds of album pot item control: common or special.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public enum AlbumPotItemControlType
    {
        CommonItem,
        SpecialItem
    }
}
