/*
 * Reward records for a finished challenge: spin rewards, chests, extra finish info, gifts and
 * ticket packages. ChestInfo holds its ticket result as a lottery Package. FinishAdditionalInfo
 * holds a TicketInfo instead, and ToPackage turns that into the same Package shape.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Bundle;
using Slots.Common.API.Model.LotteryTickets;

namespace Slots.Common.API.Model.InfinityChallenge
{
    public class SpinRewardInfo
    {
		public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class ChestInfo
    {
		public int PackageId { get; set; }
		public IList<int> ItemsIds { get; set; }
		public double Coins { get; set; }
        public Package TicketOptionResult { get; set; }
    }

    public class FinishAdditionalInfo
    {
		public int PackageId { get; set; }
		public IList<int> ItemsIds { get; set; }
		public double Coins { get; set; }
        public TicketInfo TicketOptionResult { get; set; }
		public List<BundleSkuUnit> Rewards { get; set; }
    }

    public class TicketInfo
    {
        public long PackageId { get; set; }
        public long PackageTypeId { get; set; }
        public long TicketQuantity { get; set; }
        public long TotalAmount { get; set; }

        /// <summary>
        /// Builds a new Package on each call and renames two fields, TicketQuantity to
        /// TotalQuantity and TotalAmount to TotalValue. For example, 3 tickets worth 150 give
        /// TotalQuantity 3 and TotalValue 150.
        /// </summary>
        public Package ToPackage() =>
            new Package
                {PackageId = PackageId, PackageTypeId = PackageTypeId, TotalQuantity = TicketQuantity, TotalValue = TotalAmount};
    }

    public class GiftInfo
    {
        public long GiftToken { get; set; }
    }

    public class TicketPackage
    {
		public long PackageId { get; set; }
		public long PackageTypeId { get; set; }
		public long TicketQuantity { get; set; }
		public long TotalAmount { get; set; }
    }
}
