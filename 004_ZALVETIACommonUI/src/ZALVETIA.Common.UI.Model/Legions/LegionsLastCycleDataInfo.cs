/*
 * Holds the runs of the last Legions cycle.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsLastCycleDataInfo
	{
		public IList<LegionsRunDto> Runs { get; set; }
	}
}
