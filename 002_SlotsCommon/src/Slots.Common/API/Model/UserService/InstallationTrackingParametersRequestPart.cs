/*
 * Flat set of install-attribution and device fields, nested in AuthenticationApiRequest as
 * installationTrackingParametersRequest. Every field is an optional string except the time-zone
 * offset, which is a double, and needParseCreativeString, which is a bool. The groups below follow
 * the existing section comments.
 */
namespace Slots.Common.API.Model.UserService
{
    public class InstallationTrackingParametersRequestPart
    {
        // AppsFlyer properties
        public string appsflyerId { get; set; }

        // AppStore properties
        public string udid { get; set; }
        public string odid { get; set; }

        // PlayMarket/Collaborator properties
        public string guid { get; set; }
        public string androidId { get; set; }
        public string device { get; set; }

        // common properties
        public string os { get; set; }
        public string linkType { get; set; }
        public string link { get; set; }
        public string version { get; set; }
        /// <summary>
        /// Stored as a double; its unit is not fixed by this class.
        /// </summary>
        public double timeZoneOffset { get; set; }
        public string src { get; set; }
        public string totalRewardAccount { get; set; }
        public string totalRewardHash { get; set; }

        // mobile app custom properties
        public string vendorId { get; set; }
        public string macAddress { get; set; }
        public string userAgent { get; set; }
        public string channel { get; set; }

        public string affiliate { get; set; }

        // for TRS campaigns 
        public string campaign { get; set; }
        public string creativeId { get; set; }
        /// <summary>
        /// The three numbered params are free-form campaign strings.
        /// </summary>
        public string param1 { get; set; }
        public string param2 { get; set; }
        public string param3 { get; set; }
        public string invokerSource { get; set; }
        public string advertiserId { get; set; }
        public string carrier { get; set; }
        /// <summary>
        /// A flag that sits beside creativeString; this class does nothing with either value.
        /// </summary>
        public bool needParseCreativeString { get; set; }
        public string creativeString { get; set; }
    }
}
