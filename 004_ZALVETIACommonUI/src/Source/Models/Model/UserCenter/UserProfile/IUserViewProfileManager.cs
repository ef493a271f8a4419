/*
 * Asynchronously shows a user's profile sub-stage from profile info, a user token and a friend
 * source. The friendship type is nullable, so a caller without one passes null.
 */
using System.Threading.Tasks;
using Slots.Common.API;
using Slots.Common.API.Model.TelraniaSocialNetwork;
using Slots.Common.API.Model.UserProfile;

namespace ZALVETIA.Common.Model.UserCenter.UserProfile
{
    public interface IUserViewProfileManager
    {
        Task UserViewProfileSubStageShow(UserProfileInfo userProfileInfo, string userToken, FriendSource friendSource, FriendshipEstablishingType? friendshipType);
    }
}
