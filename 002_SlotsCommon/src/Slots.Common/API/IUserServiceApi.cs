/*
 * Async contract with one parameterless call that fetches a session token response.
 */
using System.Threading.Tasks;
using Autofac.Features.AttributeFilters;

namespace Slots.Common.API
{
    public interface IUserServiceApi
    {
        Task<SessionTokenResponse> GetSessionToken();
    }
}
