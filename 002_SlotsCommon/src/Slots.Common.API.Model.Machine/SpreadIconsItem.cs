/*
 * One spreading icon and the icons it spreads to, each given by a position and an id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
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
