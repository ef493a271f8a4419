/*
 * Cashback wheel state: the wedge list, status and active timer expiry. The declining timer,
 * bundle id, wedge count and last spin result are optional, and the nullable fields keep a missing
 * value distinct from zero.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.CashbackWheel
{
    public class CashbackWheelStateResponse
    {
        public CashbackWheelResponse Wheel { get; set; }
        public string Status { get; set; }
        public long ActiveTimerExpirationTs { get; set; }
        public long? DecliningTimerExpirationTs { get; set; }
        public int? BundleId { get; set; }
        public int? NumberOfWedges { get; set; }
        public CashbackWheelSpinResultResponse SpinResult { get; set; }
    }

    public class CashbackWheelResponse
    {
        public List<CashbackWheelWedgeStateResponse> Wedges { get; set; }
    }

    /// <summary>
    /// Carries only an updated status string.
    /// </summary>
    public class CashbackWheelStatusUpdateResponse
    {
        public string Status { get; set; }
    }

    /// <summary>
    /// One wedge's amount, its multiplier and whether it was auto-filled.
    /// </summary>
    public class CashbackWheelWedgeStateResponse
    {
        public double Amount { get; set; }
        public bool AutoFilled { get; set; }
        public double MultiplierValue { get; set; }
    }
}
