/*
 * Response carrying the multipliers as a list of doubles, kept in the order received.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.MgapV2
{
	public class GetMultipliersResponse
	{
		public IList<double> Multipliers {
			get;
			set;
		}
	}
}
