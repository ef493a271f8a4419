/*
 * Kinds of chest popup, from checking a collection through star conversion to bingo board and
 * scratch card events.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    public enum ChestType
    {
        CheckCollection,
        StarsConvertion,
        ScratchCardReward,
        BingoBoardAvailable,
        BingoBoardPrizeUpdate,
        ScratchCardUpgrade
    }
}
