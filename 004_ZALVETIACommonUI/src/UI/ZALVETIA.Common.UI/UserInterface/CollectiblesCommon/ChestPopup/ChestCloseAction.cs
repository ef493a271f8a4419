/*
 * The follow-up action chosen when a chest popup closes. None is zero, and every other value has
 * an explicit number from one to eight.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public enum ChestCloseAction
    {
        None = 0,
        OpenItemLocation = 1,
        OpenAlbumPath = 2,
        OpenMiniGame = 3,
        OpenAlbumStarConverter = 4,
        OpenAlbumStarStore = 5,
        OpenBingoBoard = 6,
        UpgradeBingoBoardReward = 7,
        OpenArchiveExtraSet = 8
    }
}
