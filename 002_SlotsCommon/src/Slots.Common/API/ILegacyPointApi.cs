/*
 * Async contract that reads legacy points and medals, each either for self or for a given user id;
 * the medal calls return sequences.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.LegacyPoint;

namespace Slots.Common.API
{
    public interface ILegacyPointApi
    {
        Task<LegacyPointsResponse> GetSelfLegacyPointsAsync();
        Task<LegacyPointsResponse> GetUserLegacyPointsAsync(long userId);
        Task<IEnumerable<LegacyPointsMedalsResponse>> GetSelfMedalsAsync();
        Task<IEnumerable<LegacyPointsMedalsResponse>> GetUserMedalsAsync(long userId);
    }
}
