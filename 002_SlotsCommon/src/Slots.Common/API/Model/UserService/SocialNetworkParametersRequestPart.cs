/*
 * Social-network details sent with authentication: friend count, city, country, email with a
 * consent flag, and a gender id.
 */
namespace Slots.Common.API.Model.UserService
{
    public class SocialNetworkParametersRequestPart
    {
        public int appFriendsCount { get; set; }
        public string userCity { get; set; }
        public string userCountry { get; set; }
        public string snEmail { get; set; }
        public bool emailUsageAuthorized { get; set; }
        public int userGenderId { get; set; }
    }
}
