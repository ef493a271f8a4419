/*
 * Shared helpers for the no-win-line actions. One turns win lines into one coloured bound line per
 * distinct board position. Another picks a symbol's colour from a colour-aware line model. A third
 * checks whether any win-line position shows a wild symbol. Positions are mapped to reel =
 * position % reel count and row = position / reel count.
 */
using System.Collections.Generic;
 using System.Linq;
 using TelmeRia.Core;
 using TelmeRia.Core.Lines;
 using TelmeRia.Core.ReelNetAPI.Model;
 using TelmeRia.Core.ReelsSceneObjects;
 using TelmeRia.Slot.Common.LineModel;
 using Monosyne;
 using Monosyne.Ext.Actions;
 using Monosyne.Scene.V3;
 using Monosyne.Utils;
 
 namespace TelmeRia.Slot.Actions.NoWinLines
 {
     class NoWinLinesUtils
     {
         public static IEnumerable<ColoringLine> GetColoringLines(IEnumerable<Line> winLines, 
             List<List<int>> viewReels, IReelEngine engine, ILineModel lineModel)
         {
             var coloringLines = new List<ColoringLine>();
             // Distinct gives one entry per position even where lines overlap.
             foreach (int iconOrdinalNumber in winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList())
             {
                 // With 5 reels, position 12 reads viewReels[2][2].
                 Color boundColor = GetBoundColor(
                     viewReels[iconOrdinalNumber % engine.ReelConfig.ReelCount][iconOrdinalNumber/ engine.ReelConfig.ReelCount],
                     lineModel);
                 coloringLines.Add(new ColoringLine(boundColor,
                     lineModel.GetSymbolBoundLine(iconOrdinalNumber).Line));
             }

             return coloringLines;
         }

         public static Color GetBoundColor(int  index, ILineModel lineModel)
         {
             // Falls back to white when the line model is not an IColoredLineModel.
             return (lineModel as IColoredLineModel)?.GetColor(index) ?? Color.White;
         }

         public static bool IsWildOnWinLines(IEnumerable<Line> winLines, IReadOnlyList<List<int>> viewReels,
             IReadOnlyList<int> wilds)
         {
             // The reel count is taken from viewReels.Count here, so viewReels must hold exactly
             // one list per reel.
             return winLines
                 .Any(winLine => winLine.IconsIndexes.Any(icon => wilds.Contains(viewReels[icon % viewReels.Count][icon / viewReels.Count])));
         }
     }
 }
