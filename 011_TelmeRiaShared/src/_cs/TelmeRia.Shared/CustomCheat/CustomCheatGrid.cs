/*
 * Lays out a grid of clickable cheat icons inside a container, one per column and row cell, and
 * reports clicks as CheatIconInfo. Create must run first: it sizes the cells from the container's
 * bounds, allocates the cell array and attaches one shared IconsNode. CreateIcon then fills cells,
 * while UpdateAll and ChangeIcon only change icons already created. All cell sprites are drawn
 * through the shared node's DrawableIcons list, which Dispose empties.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using TelmeRia.Core.ReelsSceneObjects;
using ContentSystem;
using Slots.Common.Utils;

namespace TelmeRia.Slot.CustomCheat
{
    internal class CustomCheatGrid : IDisposable
    {
        /// <summary>
        /// Font used for the number label on each cell.
        /// </summary>
        private const string CELL_FONT_NAME = "1.fnt";

        private Size _gridSize;
        private Size _cellSize;

        private CustomCheatIcon[,] _cells;
        private readonly ContentNode _contentNode;

        protected readonly int _columnsCount;
        protected int _rowsCount;

        protected readonly ContainerNode _container;
        protected readonly IIconModel _iconModel;
        protected readonly IconsNode _iconsScene;

        protected readonly Monosyne.Game _game;

        /// <summary>
        /// Starts as a no-op so that clicks can invoke it without a null check.
        /// </summary>
        public Action<CheatIconInfo> Clicked = (a) => { };

        public CustomCheatGrid(ContentNode contentNode, ContainerNode container, IIconModel iconModel, int columnsCount, int rowsCount)
        {
            _contentNode = contentNode;
            _columnsCount = columnsCount;
            _rowsCount = rowsCount;
            _container = container;
            _iconModel = iconModel;
            _game = _container.Game;

            // One IconsNode is shared by every cell and draws all their sprites.
            _iconsScene = new IconsNode(_container.Game);

        }

        public virtual void Create()
        {
            _gridSize = _container.BoundingRect.Size();
            _cells = new CustomCheatIcon[_columnsCount, _rowsCount];

            // For example, a 500 by 300 container with 5 columns and 3 rows gives 100 by 100
            // cells.
            _cellSize = new Size(_gridSize.Width / _columnsCount, _gridSize.Height / _rowsCount);

            // Adding the shared node only when it has no parent keeps a repeated Create from
            // attaching it twice.
            if (_iconsScene.Parent == null)
            {
                _container.AddChild(_iconsScene);
            }
        }

        public void CreateIcon(CheatIconInfo info)
        {
            var cell = CreateCheatIcon(info.DrawIndex);

            AddIcon(cell);

            // The click reports the icon's current index, which can differ from info.DrawIndex
            // after a change, along with the cell's fixed column and row.
            cell.Selected += (CustomCheatIcon icon) => {
                Clicked(new CheatIconInfo(icon.IconIndex, info.Column, info.Row));
            };
            cell.SetPosition(info.Column, info.Row);
            // Column and row must lie within the sizes given to Create.
            _cells[info.Column, info.Row] = cell;
        }

        public void UpdateAll(List<List<int>> viewReels)
        {
            // viewReels is indexed by row and then column, while _cells is indexed by column and
            // then row. Every cell must already exist.
            for (int r = 0; r < _rowsCount; r++)
            {
                for (int c = 0; c < _columnsCount; c++)
                {
                    _cells[c, r].ChangeIconIndex(viewReels[r][c]);
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can place cells somewhere other than directly in the container.
        /// </summary>
        protected virtual void AddIcon(CustomCheatIcon cell)
        {
            _container.AddChild(cell);  
        }

        public void ChangeIcon(CheatIconInfo info)
        {
            _cells[info.Column, info.Row].ChangeIconIndex(info.DrawIndex);
        }

        private CustomCheatIcon CreateCheatIcon(int drawIndex)
        {
            var txt = new BitmapTextNode(_game, _contentNode.ContentManager) { FontName = CELL_FONT_NAME };

            return new CustomCheatIcon(drawIndex, _game, _iconModel, txt, _iconsScene, _cellSize);
        }

        public void Dispose()
        {
            // Only the sprite list is cleared; the cell button nodes stay in the container.
            _iconsScene.DrawableIcons.Clear();
        }
    }

    /// <summary>
    /// Carries an icon index together with its grid column and row.
    /// </summary>
    struct CheatIconInfo
    {
        public int DrawIndex;
        public int Column;
        public int Row;

        public CheatIconInfo(int drawIndex, int column, int row)
        {
            DrawIndex = drawIndex;
            Column = column;
            Row = row;
        }
    }
}
