/*
 * Maps integer positions to icon ids under a double Id; the dictionary stays null until set.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features.StickyIconsFeature
{
    [Serializable]
    public class StickyIcons
    {
        public double Id { get; set; }
        public Dictionary<int, int> PositionToIconId { get; set; }
    }
}
