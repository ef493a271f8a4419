/*
 * Vertical alignments for a bingo cell, tagged with capitalized Value text, unlike the lowercase
 * horizontal set.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums
{
    public enum BingoCellVerticalAlignment
    {
        [Value("Up")]
        Up,
        [Value("Down")]
        Down
    }
}
