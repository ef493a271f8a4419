/*
 * Holds the fixed layout of a 25-column by 62-row grid: left water, left shore, a sand strip,
 * right shore and right water column bands, plus prize names by id. The constructor derives each
 * band from a few anchor columns. The helper methods map positions from the 13-column walkable
 * space into whole-map and mini-map coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    public class Slot310TileMapConfig
    {
        public (Range row, Range column) WaterLRange;
        public (Range row, Range column) WaterRRange;
        public (Range row, Range column) ShoreLRange;
        public (Range row, Range column) ShoreRRange;
        public (Range row, Range column) SandRange;
        
        public IDictionary<int, string> PrizeNameById;

		/// <summary>
		/// This field initializer runs before the constructor body, so the table is already filled
		/// when PrizeNameById is built from it.
		/// </summary>
		public IDictionary<int, string> MiniMapPrizeNameById = new Dictionary<int, string>
        {
            { -5, "grand" },
            {-4, "major" },
            {-3, "minor" },
            {-2, "mini" },
            { 1, "Coin" },
            { 2, "Wheel Bonus" },
            { 3, "Small Chest" },
            { 4, "Medium Chest" },
            { 5, "Large Chest" },
            {6, "Pick Bonus" }
        };

		public const string TileMapContainerName = "tilemap_holder";

        public int MaxHeight { get; set; }
        public int MaxWidth { get; set; }

        public int StartWaterLColumn { get; set; }
        public int EndWaterLColumn { get; set; }
        
        public int StartWaterRColumn { get; set; }
        public int EndWaterRColumn { get; set; }

        public int ShoreLColumn { get; set; }
        public int ShoreRColumn { get; set; }

        public int StartSandColumn { get; set; }
        public int EndSandColumn { get; set; }

        public int WalkingHeight { get; set; }
        public int WalkingWidth { get; set; }


        public int StartWalkableColumn { get; set; }
        public int EndWalkableColumn { get; set; }

        public int StartWalkableRow { get; set; }
        public int EndWalkableRow { get; set; }

        public Size MapSize { get; set; }
        public int TileSize { get; set; }
        
        public int MiniMapTileWidthNumber { get; set; }
        public int MiniMapTileHeightNumber { get; set; }

        public Slot310TileMapConfig()
        {
            // The columns chain from the anchors. Left water is 0–4, its shore is 5 and sand
            // starts at 6. Right water is 20–24, its shore is 19 and sand ends at 18. Moving an
            // anchor shifts the bands that depend on it.
            StartWaterLColumn = 0;
            EndWaterLColumn = 4;
            ShoreLColumn = EndWaterLColumn + 1;
            StartSandColumn = ShoreLColumn + 1;

            StartWaterRColumn = 20;
            EndWaterRColumn = 24;
            ShoreRColumn = StartWaterRColumn - 1;
            EndSandColumn = ShoreRColumn - 1;

            WalkingHeight = 50;
            WalkingWidth = 13;

            StartWalkableColumn = StartSandColumn;
            EndWalkableColumn = EndSandColumn;

            MaxHeight = 62;
            // 25 columns, one past the last right-water column.
            MaxWidth = EndWaterRColumn + 1;

            StartWalkableRow = 57;
            EndWalkableRow = 8;

            MiniMapTileHeightNumber = 13;
            MiniMapTileWidthNumber = 13;

            // This must come after MaxHeight and MaxWidth are set. Every band spans all rows from
            // 0 to 61.
            MapSize = new Size(MaxWidth, MaxHeight);
			WaterLRange = (new Range(0, MaxHeight - 1), new Range(StartWaterLColumn, EndWaterLColumn));
			WaterRRange = (new Range(0, MaxHeight - 1), new Range(StartWaterRColumn, EndWaterRColumn));
			ShoreLRange = (new Range(0, MaxHeight - 1), new Range(ShoreLColumn, ShoreLColumn));
			ShoreRRange = (new Range(0, MaxHeight - 1), new Range(ShoreRColumn, ShoreRColumn));
			SandRange = (new Range(0, MaxHeight - 1), new Range(StartSandColumn, EndSandColumn));

            // Adds id -1 to the mini-map names. ToDictionary throws if that id is ever added to
            // the mini-map table as well.
            PrizeNameById = MiniMapPrizeNameById.Concat(new Dictionary<int, string>
            {
                { -1, "Garbage" }
            }).ToDictionary(i => i.Key, j => j.Value);
		}

        /// <summary>
        /// With the current values this is 55 - row, which flips the axis: walkable row 0 becomes
        /// map row 55 and row 10 becomes row 45.
        /// </summary>
        public int GetWalkableRowToWholeMapRow(int row)
        {
            return MaxHeight - 1 - StartSandColumn - row;
        }

        /// <summary>
        /// Shifts by the first sand column, so walkable column 0 becomes 6 and column 12 becomes
        /// 18.
        /// </summary>
        public int GetWalkableColumnToWholeMapColumn(int column)
        {
            return column + StartWalkableColumn;
        }

        /// <summary>
        /// Keeps the column and flips the row within the 50-row walking height, so row 0 becomes 49
        /// and row 49 becomes 0.
        /// </summary>
        public TileIndex ConvertToMiniMapCoordinate(TileIndex tileIndex)
        {
            return new TileIndex(tileIndex.Column, WalkingHeight - tileIndex.Row - 1);
        }
    }
}
