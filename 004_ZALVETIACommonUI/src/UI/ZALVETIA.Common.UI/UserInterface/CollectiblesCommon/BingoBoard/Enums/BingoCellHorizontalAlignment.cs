/*
 * Horizontal alignments for a bingo cell, each tagged through its Value attribute with lowercase
 * text.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums
{
    public enum BingoCellHorizontalAlignment
    {
        [Value("left")]
        Left,
        [Value("center")]
        Center,
        [Value("right")]
        Right
    }
}
