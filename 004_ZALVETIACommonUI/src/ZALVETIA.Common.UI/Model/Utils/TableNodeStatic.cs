/*
 * A TableNode that reports every cell as a visible index, not only the cells inside the viewport.
 * Optionally, after each content update, it hides the views of cells outside the viewport.
 * VisibleIndexes fills the per-cell cache in row-major order and clears all visibility flags.
 * UpdateVisibility then sets the flags for cells in the viewport and copies each flag onto the
 * views of the current items. UpdateVisibility writes to _visibleIndixes, which only
 * VisibleIndexes allocates.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace ZALVETIA.Common.UI.Model.Utils
{
    public class TableNodeStatic : TableNode
    {
        /// <summary>
        /// When false, UpdateVisibility returns at once and views keep whatever visibility they
        /// have.
        /// </summary>
        private readonly bool _updateVisibility;
        
        /// <summary>
        /// Cached, one entry per cell in row-major order, and reused while the cell count stays the
        /// same.
        /// </summary>
        private List<VisualIndex> _visualIndixes;

        /// <summary>
        /// Per-cell flags at index row * columns + column. VisibleIndexes clears them and
        /// UpdateVisibility sets them.
        /// </summary>
        private List<bool> _visibleIndixes;
        
        public TableNodeStatic(Game game, IDataViewBinding binding = null, int capacity = 0, bool updateVisibility = true) : base(game, binding, capacity)
        {
            _updateVisibility = updateVisibility;
        }

        public override IReadOnlyList<VisualIndex> VisibleIndexes()
        {
            var columns = DataModel.ColumnsCount;
            var rows = DataModel.RowsCount;

            var itemCount = columns * rows;

            // Reallocated only when the cell count changes. A 3-row, 4-column table keeps 12
            // entries until its size changes.
            if (_visualIndixes == null || _visualIndixes.Count != itemCount)
            {
                _visualIndixes = new List<VisualIndex>(itemCount);
                _visibleIndixes = new List<bool>(itemCount);
                
                for (var i = 0; i < itemCount; i++)
                {
                    _visualIndixes.Add(default);
                    _visibleIndixes.Add(false);
                }
            }

            var index = 0;
            for (var row = 0; row < rows; row++)
            {
                for (var column = 0; column < columns; column++)
                {
                    var rect = VisualRect(column, row);
                    var dataIndex = DataModel.Index(row, column);
                    
                    _visualIndixes[index] = new VisualIndex(dataIndex, rect);
                    // Every flag is reset here, so only UpdateVisibility can mark a cell visible.
                    _visibleIndixes[index] = false;
                    index++;
                }
            }
            
            return _visualIndixes;
        }

        protected override void EndUpdateContent()
        {
            base.EndUpdateContent();
            UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            if (!_updateVisibility) return;
            
            var columns = DataModel.ColumnsCount;
            var rows = DataModel.RowsCount;

            var left = (int)ContentOffset.X;
            var top = (int)ContentOffset.Y;

            var width = ViewportSize.Width;
            var height = ViewportSize.Height;
            
            // The start cell is clamped into the table, so an offset past the content still starts
            // from the last row or column.
            var startColumn = MathHelper.Clamp(ColumnAt(left), 0, columns - 1);
            var startRow = MathHelper.Clamp(RowAt(top), 0, rows - 1);

            var row = startRow;
            var firstCellRect = VisualRect(startColumn, startRow);
            var y = firstCellRect.Y;
            // Walks rows down from the first visible cell until the bottom edge (top + height) or
            // the last row is passed. In each row, columns are walked from the first cell's X
            // until the right edge.
            while (y < top + height && row < rows)
            {
                var column = startColumn;
                var rowHeight = RowHeight(row);
                var x = firstCellRect.X;
                while (x < left + width && column < columns)
                {
                    var columnWidth = ColumnWidth(column);
                    // Row-major index: with 3 columns, row 2, column 1 gives 7.
                    var index = row * columns + column;
                    
                    _visibleIndixes[index] = true;
                    x += columnWidth;
                    column++;
                }
                y += rowHeight;
                row++;
            }

            // Applies each cell's flag to every view of the items that currently have views.
            foreach (var scrollItemContext in CurrentVisibleItems)
            {
                var itemContext = scrollItemContext;
                var index = itemContext.Index.Row * columns + itemContext.Index.Column;
                var visible = _visibleIndixes[index];
                var views = itemContext.ScrollItem.Views;
                
                for (var i = 0; i < views.Count; i++)
                {
                    views[i].Visible = visible;
                }
            }
        }

        /// <summary>
        /// Creates a TableNodeStatic and sizes it to the given area.
        /// </summary>
        public static TableNode CreateTableNode(Game game, IDataViewBinding binding, Size size, float columns = 1f, bool updateVisibility = true)
        {
            var table = new TableNodeStatic(game, binding, updateVisibility: updateVisibility);
            InitTable(table, size, columns);
            return table;
        }

        private static void InitTable(TableNode table, Size size, float columns = 1f)
        {
            table.BoundingRect = new Rectangle(size);
            // Width divided by the column count, truncated. Width 900 and 3 columns give 300, and
            // 1000 with 3 gives 333.
            table.DefaultColumnWidth = (int)(size.Width / columns);
            table.DefaultRowResizeMode = ResizeMode.Large;
        }
    }
}
