/*
 * Async contract with one parameterless call that reads user info.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.API
{
    public interface IUserInfoApi
    {
        Task<GetUserInfoResponse> GetUserInfoAsync();
    }
}
