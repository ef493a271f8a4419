/*
 * Cashback balances per source, plus award info.
 */
namespace Slots.Common.API.Model.Cashback
{
    public class CashbackBalanceResponse
    {
        public CashbackBalances Balances { get; set; }
        public CashbackAwards AwardInfo { get; set; }
    }

    /// <summary>
    /// Each source has its own fixed property, so adding a source means a new property here and in
    /// CashbackStatusesData.
    /// </summary>
    public class CashbackBalances
    {
        public double Payback_new { get; set; }
        public double Max_win_new { get; set; }
        public double Xl_wins_new { get; set; }
        public double Leprechaun { get; set; }
        public double Pet_wash_me { get; set; }
    }

    public class CashbackAwards
    {
        /// <summary>
        /// Award info exists only for the Leprechaun source.
        /// </summary>
        public CashbackAwardInfo Leprechaun { get; set; }
    }

    /// <summary>
    /// Capacities earned so far measured against a total capacity, each tied to a bundle id.
    /// </summary>
    public class CashbackAwardInfo
    {
        public long BundleId { get; set; }
        public double TotalCapacity { get; set; }
        public long TotalCapacityBundleId { get; set; }
        public double CapacitiesTillNow { get; set; }
    }
}
