/*
 * Holds a bet value and a list of IconIndex entries, both get-only and set once by the
 * constructor.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace Slots.Common.API.Model.Machine.Features.StickyIconsFeature
{
    public class StickyIconsModel
    {
        public double BetValue { get; }
        public IList<IconIndex> IconIndexes { get; }

        /// <summary>
        /// The given list reference is stored as is, so later changes to that list show through
        /// IconIndexes.
        /// </summary>
        public StickyIconsModel(double betValue, IList<IconIndex> iconIndexes)
        {
            BetValue = betValue;
            IconIndexes = iconIndexes;
        }
    }
}
