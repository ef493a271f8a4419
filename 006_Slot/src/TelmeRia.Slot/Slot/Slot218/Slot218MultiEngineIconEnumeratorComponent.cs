using System;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The icon enumerators of a slot with regular reels and re-spin cells as engines: an inactive engine starts with
    /// random icons of the icon range on the regular engine, with the empty icon on the re-spin engines.
    /// </summary>
    public class Slot218MultiEngineIconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Range _iconRange;
        private readonly int _emptyIconId;
        private readonly int _regularEngineIndex;

        public Slot218MultiEngineIconEnumeratorComponent(Range iconRange, int emptyIconId, int regularEngineIndex)
        {
            _iconRange = iconRange;
            _emptyIconId = emptyIconId;
            _regularEngineIndex = regularEngineIndex;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            if (index != _regularEngineIndex)
            {
                return column => _emptyIconId;
            }
            return column => Random.Next(_iconRange.Min, _iconRange.Max + 1);
        }
    }
}
