using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;


namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94Enumerator : SymbolEnumerator
    {
        public Slot94Enumerator(int reelCount, int lineCount, List<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }
        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            List<int> source = tapes.ToList();
            // HACK : при остановке каждого барабана все символы wild должны превращаться в правильные символы для столбца. Т.к. данный механизм должен поставить символы для всех столбцов одновременно, то ставить все символы на первом столбце, а
            // при корректном срабатывании барабана(кроме последнего), изменить символы для следующих
            if (ReelCount != reel + 1)
            {
                ChangeIcons(reel, source);
            }
            base.SetWinTapes(reel, source);
        }

        private void ChangeIcons(int reel, List<int> icons)
        {
            for (int ig = 0; ig < icons.Count; ig++)
            {
                if (icons[ig] == Slot94RougeConstants.FreeSpinsDancerIndex || icons[ig] == Slot94RougeConstants.OrdinaryDancerIndex)
                {
                    icons[ig] = _correctFunction(reel);
                }
            }
        }
    }

}
