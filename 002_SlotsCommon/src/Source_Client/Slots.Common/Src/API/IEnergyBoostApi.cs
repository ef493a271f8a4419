/*
 * Declares asynchronous lookup of boost durations for a set of package ids, and of the overall
 * energy-boost info.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.BoostMode;

namespace Slots.Common.API
{
  public interface IEnergyBoostApi
  {
    Task<IList<BoostDuration>> GetBoostDurationInfo(IEnumerable<long> packageIds);
    Task<EnergyBoostResponse> GetEnergyBoostInfo();
  }
}
