/*
 * Holds a list of integer item ids as a plain settable container.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.Model.AlwaysWinMachine.Models
{
	public class AwmChestItemsDto
	{
		public IList<int> ItemsIds { get; set; }
	}
}
