using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Models;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    /// <summary>The sticky icons of one bet value: where they stand on the reels.</summary>
    public class StickyIconsByBetItemModel : BetItemModel
    {
        public IList<IconIndex> IconIndexes { get; }

        public StickyIconsByBetItemModel(double betValue, IList<IconIndex> iconIndexes) : base(betValue)
        {
            IconIndexes = iconIndexes;
        }
    }
}
