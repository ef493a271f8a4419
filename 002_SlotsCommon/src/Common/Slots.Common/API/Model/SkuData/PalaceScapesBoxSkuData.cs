/*
 * Box payload with an id, an integer type and a minimum value.
 */
using System;

namespace Slots.Common.API.Model.SkuData
{
	public class PalaceScapesBoxSkuData
	{
		public int BoxId { get; set; }
		public int Type { get; set; }
		public int MinValue { get; set; }
    }
}
