/*
 * Flat bag of install and device tracking values, attached to authentication requests as
 * installationTrackingParametersRequest. Each property name is the field name the serializer
 * writes, so renaming one changes the wire contract. Nothing here fills or checks the values.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.InstallationTrackingParametersRequest")]
    public class InstallationTrackingParametersRequestPart
    {
        public string appsflyerId { get; set; }
        public string udid { get; set; }
        public string odid { get; set; }
        public string guid { get; set; }
        public string androidId { get; set; }
        public string device { get; set; }
        public string os { get; set; }
        public string version { get; set; }
        /// <summary>
        /// Unlike the strings, this double and the int and bool fields below cannot be null, so an
        /// unset value is still sent as 0 or false.
        /// </summary>
        public double timeZoneOffset { get; set; }
        public string src { get; set; }
        public string totalRewardAccount { get; set; }
        public string totalRewardHash { get; set; }
        public string vendorId { get; set; }
        public string macAddress { get; set; }
        public string userCountry { get; set; }
        public string userAgent { get; set; }
        public string channel { get; set; }
        public string affiliate { get; set; }
        public string campaign { get; set; }
        public string creativeId { get; set; }
        public string param1 { get; set; }
        public string param2 { get; set; }
        public string param3 { get; set; }
        public string invokerSource { get; set; }
        public string advertiserId { get; set; }
        public string carrier { get; set; }
        public int mnc { get; set; }
        public int mcc { get; set; }
        public bool needParseCreativeString { get; set; }
        public string creativeString { get; set; }
    }
}
