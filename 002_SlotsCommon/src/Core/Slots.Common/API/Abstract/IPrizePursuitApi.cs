/*
 * Declares calls that load all configs and claim, both returning the same configuration response
 * type.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.PrizePursuit;

namespace Slots.Common.API.Abstract
{
    public interface IPrizePursuitApi
    {
        Task<PrizePursuitConfigResponse> GetAllConfigsAsync();
        Task<PrizePursuitConfigResponse> PostClaimAsync();
    }
}
