/*
 * Declares one asynchronous call reading the machine indicators state.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Progress;

namespace Slots.Common.API.Abstract
{
    public interface IMachineIndicatorApi
    {
        Task<MachineIndicatorResponse> GetIndicatorsStateAsync();
    }
}
