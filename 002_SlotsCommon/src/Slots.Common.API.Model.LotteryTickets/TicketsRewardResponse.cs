/*
 * Reply listing ticket packages. Each Package gives its id, type id, total quantity and total
 * value, and TicketInfo.ToPackage also builds this type.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.LotteryTickets
{
	public class TicketsRewardResponse
	{
        public IList<Package> Packages { get; set; }
	}
	
	public class Package
	{
		public long TotalQuantity { get; set; }
		public long TotalValue { get; set; }
		public long PackageId { get; set; }
		public long PackageTypeId { get; set; }
	}
}
