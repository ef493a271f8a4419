/*
 * The three kinds of bingo cell: a dummy cell, a cell still to daub, and a cell already daubed.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums
{
    public enum BingoCellType
    {
        DummyCell,
        CellToDaub,
        DaubedCell
    }
}
