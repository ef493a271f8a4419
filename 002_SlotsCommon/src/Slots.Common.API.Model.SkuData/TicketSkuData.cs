/*
 * SKU data pointing to a ticket package by its id.
 */
namespace Slots.Common.API.Model.SkuData
{
	public class TicketSkuData
	{
		public long TicketPackageId { get; set; }		
	}
}
