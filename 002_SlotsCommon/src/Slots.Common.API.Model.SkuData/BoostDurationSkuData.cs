/*
 * SKU data naming a boost duration by its id.
 */
namespace Slots.Common.API.Model.SkuData
{
	public class BoostDurationSkuData
	{
		public long BoostDurationid { get; set; }
	}
}
