/*
 * Static helpers for game 167 that read and rewrite spin data. They replace icon ids in view reels
 * through a substitution table and map large icon ids on the 5x4 grid to single-cell reel engines.
 * They also read the scatter win line, index 0, and copy a SpinResponse. Engine index 0 is the
 * full-grid engine, so cell engines are numbered from 1, which is why indexes here are shifted by
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot167
{
    internal static class Slot167Helper
    {
        /// <summary>
        /// Rewrites the lists in place. Ids with no entry in ScatterSubstitutionIcons stay as they
        /// are, and an empty grid is left untouched.
        /// </summary>
        public static void SubstituteIcons(List<List<int>> viewReels)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    int currentId = viewReels[i][j];
                    int newId;
                    if (Slot167Constants.ScatterSubstitutionIcons.TryGetValue(currentId, out newId))
                    {
                        viewReels[i][j] = newId;
                    }
                }
            }
        }

        public static int[] GetScatterSortedEngineIndexes(List<List<int>> viewReels, ReelEngine[] engines)
        {
            List<Tuple<int, int>> icons = new List<Tuple<int, int>>();
            // The grid is walked row by row, while viewReels is indexed by column first, so
            // viewReels must have at least 5 columns of at least 4 icons.
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 5; col++)
                {
                    int iconId = viewReels[col][row];
                    // Cells are numbered row-major plus one, so that index 0 stays free for the
                    // full-grid engine. For example, row 1, column 2 gives 1*5+2+1 = 8.
                    int engineIndex = row * 5 + col + 1;
                    // Cells with an icon id below 30 are skipped, and so are cells whose engine is
                    // not active.
                    if (iconId >= 30 && engines[engineIndex].Active)
                    {
                        icons.Add(Tuple.Create(engineIndex, iconId));
                    }
                }
            }

            // The result lists engine indexes by ascending icon id. OrderBy is stable, so engines
            // with equal ids keep their row-major order.
            return icons
                .OrderBy(kvp => kvp.Item2)
                .Select(kvp => kvp.Item1)
                .ToArray();
        }

        /// <summary>
        /// Returns the top-left icon, which for a 1x1 engine's view reels is its only icon.
        /// </summary>
        public static int GetIconIdFromSubViewReels(List<List<int>> singleEngineViewReels)
        {
            return singleEngineViewReels[0][0];
        }

        public static bool IsScatterWinLineContains(SpinResponse response, int iconIndex)
        {
            // True when some win line with LineIndex 0 lists iconIndex among its icon indexes.
            return response.WinLines.Any(i => i.LineIndex == 0 && i.IconsIndexes.Contains(iconIndex));
        }

        public static int[] GetActiveEngineIndexes(SpinResponse response)
        {
            // With no line-0 win, only engine 0 is returned. Otherwise each icon index is shifted
            // by one to its cell engine, so icon indexes {0, 7} give engines {1, 8}.
            var winScatterLine = response.WinLines.FirstOrDefault(i => i.LineIndex == 0);
            return winScatterLine == null
                ? new[] {0}
                : winScatterLine.IconsIndexes.Select(i => i + 1).ToArray();
        }

        /// <summary>
        /// Lists get new list objects holding the same elements, and FreeSpins is rebuilt from
        /// Count and IsBegin. Other members are assigned directly. The source's FreeSpins and
        /// ProgressiveStates must not be null, since both are read without a check.
        /// </summary>
        public static SpinResponse Clone(this SpinResponse source)
        {
            return new SpinResponse
            {
                ViewReels = CopyOrNull(source.ViewReels),
                WinLines = CopyOrNull(source.WinLines),
                CurrentFreeSpins = source.CurrentFreeSpins,
                TotalFreeSpins = source.TotalFreeSpins,
                IsBonus = source.IsBonus,
                BonusNumber = source.BonusNumber,
                IsScatter = source.IsScatter,
                ScatterType = source.ScatterType,
                Bet = source.Bet,
                LinesCount = source.LinesCount,
                WinAmount = source.WinAmount,
                LastBetValue = source.LastBetValue,
                CollapsingWinAmount = source.CollapsingWinAmount,
                FreeSpinsAmount = source.FreeSpinsAmount,
                freeSpinModeId = source.freeSpinModeId,
                miniGameId = source.miniGameId,
                ProgressiveStates = CopyOrNull(source.ProgressiveStates.Cast<Slots.Common.API.Model.Machine.ProgressiveState>().ToList()),
                PreviousCollapsedIcons = source.PreviousCollapsedIcons,
                WinType = source.WinType,
                SuperStacks = CopyOrNull(source.SuperStacks),
                IncreasingFreeSpinMultiplier = source.IncreasingFreeSpinMultiplier,
                WildPositions = CopyOrNull(source.WildPositions),
                FreeSpinsMinimalWin = source.FreeSpinsMinimalWin,
                IsCollapsing = source.IsCollapsing,
                FreeSpins = new FreeSpin {Count = source.FreeSpins.Count, IsBegin = source.FreeSpins.IsBegin},
                ReSpinCount = source.ReSpinCount,
                FreeSpinsMultiplier = source.FreeSpinsMultiplier,
                RandomEventMultiplier = source.RandomEventMultiplier,
                ProceedEvaluation = source.ProceedEvaluation,
                ActiveGameZones = CopyOrNull(source.ActiveGameZones),
                Features = CopyOrNull(source.Features),
                StickyIndexes = source.StickyIndexes,
                BrokenTilesPosition = CopyOrNull(source.BrokenTilesPosition),
                BonusRoom = source.BonusRoom,
                IsTutorialActive = source.IsTutorialActive,
            };
        }

        /// <summary>
        /// Returns null for null input, and otherwise a new list with the same elements in the same
        /// order.
        /// </summary>
        private static List<T> CopyOrNull<T>(List<T> source) => source == null ? null : new List<T>(source);
    }
}
