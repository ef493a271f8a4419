/*
 * Modes of the bingo top panel: normal, one tile left, and board finished.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums
{
    public enum BingoTopPanelMode
    {
        Common,
        LastTileLeft,
        BoardFinished
    }
}
