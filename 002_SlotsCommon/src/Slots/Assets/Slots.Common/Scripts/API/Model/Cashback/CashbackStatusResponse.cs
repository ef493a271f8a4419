/*
 * Cashback status for each source. CashbackStatusesData has the same source properties as
 * CashbackBalances, and each maps to a CashbackData.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Cashback
{
    public class CashbackStatusResponse
    {
        public CashbackStatusesData Statuses { get; set; }
    }

    /// <summary>
    /// Reference properties stay null until set, so each source needs a null check before use.
    /// </summary>
    public class CashbackStatusesData
    {
        public CashbackData Payback_new { get; set; }
        public CashbackData Max_win_new { get; set; }
        public CashbackData Xl_wins_new { get; set; }
        public CashbackData Leprechaun { get; set; }
        public CashbackData Pet_wash_me { get; set; }
    }

    /// <summary>
    /// One source's availability, balance, expiry, bundle and capacity ids, and eligible machine
    /// ids.
    /// </summary>
    public class CashbackData
    {
        public bool Available { get; set; }
        public long Balance { get; set; }
        public long ExpireIn { get; set; }
        public long BundleId { get; set; }
        public long TotalCapacity { get; set; }
        public long TotalCapacityBundleId { get; set; }
        public IList<int> Machines { get; set; }
    }
}
