/*
 * Respin variant of the default icon enumerator. It keeps the base choice of icon but swaps any
 * fake sticky id for a random real one. The "IsWhiteReSpins" condition, checked anew on every
 * swap, picks the pool. When it holds, only sticky jackpot ids are drawn; otherwise plain sticky
 * and sticky jackpot ids are drawn together.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot356.Enumerator
{
    public class Slot356ReSpinsIconEnumerator : DefaultIconEnumerator
    {
        private readonly IList<int> _stickyJackpotIconsIds;
        private readonly IList<int> _fakeStickyIconsIds;
        private readonly IList<int> _stickyIconsIds;
        private readonly ICondition _isWhiteRs;

        public Slot356ReSpinsIconEnumerator(IConditionProvider conditionProvider,
            IList<int> stickyIds,
            IList<int> stickyJackpotIconsIds,
            IList<int> fakeStickyIconsIds,
            int reelCount,
            int lineCount)
            : base(reelCount, lineCount)
        {
            _stickyJackpotIconsIds = stickyJackpotIconsIds;
            _fakeStickyIconsIds = fakeStickyIconsIds;
            // This merged pool is used only while the white respin condition is not satisfied.
            _stickyIconsIds = stickyIds.Concat(stickyJackpotIconsIds).ToList();
            _isWhiteRs = conditionProvider.GetCondition<ICondition>("IsWhiteReSpins");
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var iconId = base.GetNext(reelIndex, enumerationIndex);

            return _fakeStickyIconsIds.Contains(iconId) ? GetIconId() : iconId;
        }

        private int GetIconId()
        {
            return !_isWhiteRs.IsSatisfied() ? _stickyIconsIds.RandomElement() : _stickyJackpotIconsIds.RandomElement();
        }
    }
}
