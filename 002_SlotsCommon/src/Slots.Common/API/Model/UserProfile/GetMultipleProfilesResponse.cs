/*
 * Profile response carrying a list of individual profiles.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.UserProfile
{
    public class GetMultipleProfilesResponse : BaseUserProfileResponse
    {
        public List<GetUserProfileResponse> Data { get; set; }
    }
}
