/*
 * Social-network profile details, sent as snAuthParametersRequest inside authentication and
 * auth-property update requests.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.SnAuthParametersRequest")]
    public class SocialNetworkParmetersRequestPart
    {
        public int appFriendsCount { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string userCity { get; set; }
        public string userBirthday { get; set; }
        public string userCountry { get; set; }
        public string snEmail { get; set; }
        public bool emailUsageAuthorized { get; set; }
        public string phoneNumber { get; set; }
        /// <summary>
        /// The int and bool fields cannot be null, so an unknown age range, gender or friend count
        /// goes out as 0, and the email flag goes out as false.
        /// </summary>
        public int ageMin { get; set; }
        public int ageMax { get; set; }
        public int userGenderId { get; set; }
    }
}
