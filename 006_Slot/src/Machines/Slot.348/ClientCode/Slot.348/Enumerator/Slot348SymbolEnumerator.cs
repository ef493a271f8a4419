/*
 * Rewrites the winning tapes of a reel before they reach the base enumerator, except during
 * respins. First it repairs the high symbol (id 3): any run of high symbols that is not a valid
 * block is split into single or double pieces. Then it swaps every cash or wild icon for a random
 * regular icon.
 */
namespace TelmeRia.Slot.Slot.Slot348.Enumerator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Ext.Utils;
    using Slots.Common.Utils;
    using CashIcons;
    using Core.Conditions;
    using ReelsEngine;

    internal class Slot348SymbolEnumerator : SymbolEnumerator
    {
        private readonly ISlot348IconsConfig _iconsConfig;
        private readonly ICondition _isReSpins;
        /// <summary>
        /// Cash icon ids plus the wild id. These are the ids that ReplaceIcons swaps out.
        /// </summary>
        private List<int> _winningIconIds;

        private const int HighIconId = 3;
        private const int SingleHighIconId = 54;
        private const int DoubleHighIconId = 55;
        private const int HighIconLength = 4;

        public Slot348SymbolEnumerator(ISlot348IconsConfig iconsConfig, IConditionProvider conditionProvider,
            int reelCount,
            int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null) : base(
            reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
            _iconsConfig = iconsConfig;
            _isReSpins = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _winningIconIds = _iconsConfig.CashIconsIds.Union(new[] { _iconsConfig.WildIconId }).ToList();
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // During respins the tapes are passed on unchanged, without high-symbol correction or
            // icon replacement.
            if (_isReSpins.IsSatisfied())
            {
                base.SetWinTapes(reel, tapes);
                return;
            }

            var newTapes = tapes.ToList();

            // The correction runs before replacement and works in place on the copied list.
            CorrectHighSymbols(reel, newTapes);

            ReplaceIcons(newTapes);

            base.SetWinTapes(reel, newTapes);
        }

        private void CorrectHighSymbols(int reel, List<int> newTapes)
        {
            var highIconIndexes = newTapes.FindAllIndexesOf(x => x == HighIconId);

            // When the layout is already valid, this passes the tapes to base here, and
            // SetWinTapes then passes them again after ReplaceIcons.
            if (ValidateTapes(highIconIndexes))
            {
                base.SetWinTapes(reel, newTapes);
                return;
            }

            // Dropping index 0 and LineCount - 1 keeps idx - 1 and idx + 1 inside the list in the
            // checks below.
            highIconIndexes = highIconIndexes
                .Where(x => x != 0 && x != LineCount - 1).ToList();

            highIconIndexes.ForEach(idx =>
            {
                // An index that an earlier step rewrote to DoubleHighIconId is skipped. With
                // LineCount 4 and indexes [1, 2], step 1 sets index 1 to 54 and index 2 to 55, so
                // step 2 skips index 2.
                if (newTapes[idx] != DoubleHighIconId)
                {
                    if (newTapes[idx - 1] != HighIconId && newTapes[idx + 1] != HighIconId)
                    {
                        // An isolated high icon becomes the single-height piece.
                        newTapes[idx] = SingleHighIconId;
                        return;
                    }

                    if (idx + 1 != LineCount - 1 && newTapes[idx + 1] == HighIconId)
                    {
                        newTapes[idx] = SingleHighIconId;
                        newTapes[idx + 1] = DoubleHighIconId;
                    }
                }
            });
        }

        private void ReplaceIcons(List<int> newTapes)
        {
            for (int i = 0; i < newTapes.Count; i++)
            {
                if (_winningIconIds.Contains(newTapes[i]))
                {
                    newTapes[i] = _iconsConfig.RegularIconsIds.RandomElement();
                }
            }
        }

        private bool ValidateTapes(IList<int> indexes)
        {
            // A layout is accepted when it has no high icons, exactly 4 of them, or 3 in a row.
            // For example, [1, 2, 3] passes but [0, 2, 3] does not.
            return indexes.Count == 0 || indexes.Count == HighIconLength ||
                   (indexes.Count == (HighIconLength - 1) && ConsecutiveIndexes(indexes));
        }

        private bool ConsecutiveIndexes(IList<int> indexes)
        {
            // Pairs each index with the next one. This is true when every step is exactly +1, and
            // also for lists of length 0 or 1.
            return indexes.Zip(indexes.Skip(1), (a, b) => a + 1 == b).All(x => x);
        }
    }
}
