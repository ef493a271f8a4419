using Monosyne.MVC;

namespace ZALVETIA.Common.UI.UserInterface.Widgets.SwipeGrid
{
    /// <summary>The swipe grid's pages: the given number of rows and columns, one page a cell.</summary>
    public class WrappedLandscapeGridModel : AbstractModel
    {
        public WrappedLandscapeGridModel(int rowsCount, int columnsCount)
        {
            RowsCount = rowsCount;
            ColumnsCount = columnsCount;
        }
    }
}
