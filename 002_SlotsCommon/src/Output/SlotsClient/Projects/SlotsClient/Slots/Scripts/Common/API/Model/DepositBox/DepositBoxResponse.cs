/*
 * Bundles a deposit box's data with its purchase state, spin count and tooltip values; lists and
 * objects left unset stay null.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.DepositBox
{
    public class DepositBoxResponse
    {
        public bool FirstTime { get; set; }
        public DepositBoxData DepositBoxUserData { get; set; }
        public bool Purchased { get; set; }
        public double PurchasedAmount { get; set; }
        public int SpinCount { get; set; }
        public List<double> ToolTips { get; set; }
    }
}
