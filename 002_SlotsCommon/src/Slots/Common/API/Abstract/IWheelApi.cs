using Slots.Common.API.Model.Wheel;
using Slots.Common.API.WheelApi;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface IWheelApi {
    Task<WheelStateResponse> GetUserStateAsync(WheelType type);
    Task<IList<WheelStateResponseWheel>> GetUserStatesByTypeAsync(WheelType[] types);
    Task<WheelStateResponseWheel> GetWheelAsync(WheelType type, long wheelId);
    Task<IList<WheelStateResponseWheel>> GetWheelsAsync(WheelType type, IEnumerable<long> wheelIds);
    /// <summary>
    /// Spin the wheel
    /// </summary>
    /// <param name="type">wheel type code</param>
    /// <param name="wheelId">concrete wheel id</param>
    /// <returns>Instance of wheel spin result. With data depending on what was earned during spin.</returns>
    Task<WheelSpinResponse> SpinAsync(WheelType type, long wheelId);
    /// <summary>
    /// Used to collect earned resources received in user wheel spin.
    /// </summary>
    /// <param name="type">wheel type code</param>
    /// <param name="wheelId">concrete wheel id</param>
    /// <returns>Instance of wheel collect dto</returns>
    Task<WheelCollectResponse> CollectAsync(WheelType type, long wheelId);
  }
}
