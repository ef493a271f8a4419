/*
 * Pairs one SpreadIcon with the list held in iconsToSpread; each SpreadIcon holds a position and
 * an id.
 */
#pragma warning disable 1591
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class SpreadIconsItem
    {
        public SpreadIcon spreadIcon { get; set; }
        public List<SpreadIcon> iconsToSpread { get; set; }
    }
    public class SpreadIcon
    {
        public int position { get; set; }
        public int id { get; set; }
    }
}
#pragma warning restore 1591
