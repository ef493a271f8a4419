namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.BingoBoard.Enums
{
    /// <summary>
    /// Where a bingo cell's tooltip stands beside its cell.
    /// </summary>
    public class BingoCellAlignModel
    {
        public BingoCellHorizontalAlignment HorizontalAlignment { get; set; }

        public BingoCellVerticalAlignment VerticalAlignment { get; set; }
    }
}
