using System.Threading.Tasks;
using Slots.Common.API.Model.GoddessWheel;

namespace Slots.Common.API
{
    public interface IGoddessWheelApi
    {
        /// <summary>
        /// Gets goddess wheel state
        /// </summary>
        /// <returns> Task. </returns>
        Task<WheelStatusResponse> GetStatusAsync();
        
        /// <summary>
        /// Gets goddess wheel configuration
        /// </summary>
        /// <returns> Task. </returns>
        Task<WheelConfigurationResponse> GetWheelConfigurationAsync();
        
        /// <summary>
        /// Gets goddess wheel spin
        /// </summary>
        /// <returns> Task. </returns>
        Task<WheelSpinResponse> SnipAsync();
    }
}
