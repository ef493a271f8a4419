/*
 * Async contract that reads extra win info for a machine id, tagged with a request Guid.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.API.Model.ExtraWin;

namespace Slots.Common.API
{
    public interface IExtraWinApi
    {
        Task<ExtraWinInfoResponse> GetExtraWinAsync(Guid requestGuid, int machineId);
    }
}
