using System.Threading.Tasks;
using Slots.Common.API.Model.CashbackWheel;

namespace Slots.Common.API.Abstract
{
    public interface ICashbackWheelApi
    {
        /// <summary>
        /// Gets Cashback Wheel state.
        /// </summary>
        Task<CashbackWheelStateResponse> GetCashbackWheelState();

        /// <summary>
        /// Spins Cashback Wheel.
        /// </summary>
        Task<CashbackWheelSpinResultResponse> SpinCashbackWheel();

        /// <summary>
        /// Sets Cashback Wheel Status to Cooldown.
        /// </summary>
        Task<CashbackWheelStatusUpdateResponse> SetCooldownStatus();

        /// <summary>
        /// Sets Cashback Wheel Status to Collect.
        /// </summary>
        Task<CashbackWheelStatusUpdateResponse> SetCollectStatus();
    }
}
