/*
 * Lays out a cheat-menu grid for every icon id the icon model can supply, and adds a scroll area
 * when those icons need more rows than the grid was built for. Create first probes ids 0 to 139 to
 * find the last occupied row. If that row exceeds the fitted rows, it enlarges the container and
 * the icon scene, wraps the scene in a ScrollAreaNode and raises _rowsCount, all before
 * base.Create and the cell loop run. AddIcon then sends each created cell into the scroll area
 * whenever one exists, so the scroll node must be ready before any cell is created.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.CustomCheat
{
    class CustomCheatAllIconsGrid : CustomCheatGrid
    {
        /// <summary>
        /// Number of plain icon ids probed in Create, 0 to 139.
        /// </summary>
        private const int MAX_AVAILABLE_ICONS_COUNT = 140;
        /// <summary>
        /// Also the stride for long-icon ids: plain id i falls back to i * 100 + 1, but only when
        /// that is above 100.
        /// </summary>
        private const int MIN_LONG_ICON_INDEX = 100;

        /// <summary>
        /// Stays null unless Create found more rows than _rowsCount; AddIcon tests it to choose
        /// where cells go.
        /// </summary>
        private ScrollAreaNode _scrollArea;

        public CustomCheatAllIconsGrid(ContentSystem.ContentNode contentNode, ContainerNode placeholder, IIconModel iconModel, int columnsCount, int rowsCount)
            : base(contentNode, placeholder, iconModel, columnsCount, rowsCount)
        {
        }

        public override void Create()
        {
            // maxRowIndex is the 1-based row of the current id and rowIndex its column within that
            // row. maxIconsCount ends as the row of the last id that resolves, not as a count of
            // icons: with 5 columns and id 12 the last one found, ids 10 to 14 form row 3, so it
            // is 3.
            int maxRowIndex = 1;
            int rowIndex = 0;
            int maxIconsCount = 0;
            for (int i = 0; i < MAX_AVAILABLE_ICONS_COUNT; i++)
            {
                AbstractNode icon = _iconModel.Icon(i);
                if (icon == null)
                {
                    // Only ids from 1 upward give a long id above 100, so id 0 gets no fallback,
                    // while id 3 falls back to 301.
                    int longIconIndex = (i * MIN_LONG_ICON_INDEX) + 1;

                    // Проверяем наличие длинных иконок
                    if (longIconIndex > MIN_LONG_ICON_INDEX)
                    {
                        icon = _iconModel.Icon(longIconIndex);
                    }
                }

                if (icon != null)
                {
                    maxIconsCount = maxRowIndex;
                }

                // The pre-increment counts the current id first, so the row advances after every
                // _columnsCount-th id.
                if (++rowIndex % _columnsCount == 0)
                {
                    rowIndex = 0;
                    maxRowIndex++;
                }
            }

            // Количество строк превышено.
            // Активируем скролл
            // Устаналиваем размер групповой ноды
            if (maxIconsCount > _rowsCount)
            {
                // Ratio of needed rows to fitted rows: 7 needed over 4 fitted gives 1.75, so a
                // container 400 high grows to 700.
                float multiplyValue = maxIconsCount / (float)_rowsCount;

                Size containerSize = _container.BoundingRect.Size();
                // Keeps the visible size from before the container is enlarged; it becomes both
                // the touch area and the scroll viewport.
                Size scrollTouchableSize = containerSize;
                _container.BoundingRect.Width = containerSize.Width;
                _container.BoundingRect.Height = (int)(containerSize.Height * multiplyValue);

                // The cell loop below now creates every needed row.
                _rowsCount = maxIconsCount;

                // Подменяем intermediatedNode
                _scrollArea = new ScrollAreaNode(_game, _container.BoundingRect.Size(), 0)
                {
                    TouchableArea = new Rectangle(scrollTouchableSize)
                };

                // Устаналиваем размер интерудемейта и ограничивающей его ноды скролла
                _iconsScene.BoundingRect = new Rectangle(_container.BoundingRect.Size());
                _scrollArea.BoundingRect = new Rectangle(scrollTouchableSize);

                // The scroll area is attached and the icon scene becomes its content before
                // base.Create and before any cell is made.
                _container.AddChild(_scrollArea);
                _scrollArea.AddContent(_iconsScene);
            }

            base.Create();

            // drawIndex runs row by row: with 5 columns, zero-based row 2, column 3 gets index 13,
            // the same order in which ids were probed.
            int drawIndex = 0;
            for (int j = 0; j < _rowsCount; j++)
            {
                for (int k = 0; k < _columnsCount; k++)
                {
                    CreateIcon(new CheatIconInfo(drawIndex++, k, j));
                }
            }
        }

        protected override void AddIcon(CustomCheatIcon cell)
        {
            // When scrolling, cells become scroll content directly instead of going through the
            // base placement.
            if (_scrollArea != null)
            {
                _scrollArea.AddContent(cell);
            }
            else
            {
                base.AddIcon(cell);
            }
        }
    }
}
