/*
 * Async contract to read the current user's profile and update it, each through its own request
 * and response objects.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.UserProfile;

namespace Slots.Common.API
{
    public interface IUserProfileApi
    {
        Task<GetUserProfileResponse> GetSelfUserProfileAsync(GetUserProfileRequest request);
        Task<UpdateUserProfileResponse> UpdateUserProfileAsync(UpdateUserProfileRequest request);
    }
}
