namespace Slots.Common.API.Model.Cashback
{
    public class CashBackUserState
    {
        /// <summary>
        /// Defines the amount of coins my cashback that you have earned.
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// Defines the balance of coins my cashback.
        /// </summary>
        public double Balance { get; set; }
        /// <summary>
        /// Defines last win.
        /// </summary>
        public double LastSpin { get; set; }
        /// <summary>
        /// Defines whether the capacity is reached or not.
        /// </summary>
        public bool CapacityReached { get; set; }
        /// <summary>
        /// Defines array of the last wins.
        /// </summary>
        public double[] WinAmounts { get; set; }
    }
}
