/*
 * Session data for the API. Serializers that honour IgnoreDataMember skip the token and credential
 * types and serialize the remaining properties.
 */
using System.Runtime.Serialization;

namespace Slots.Common.Authentication.Model
{
    public class ApiSessionInfo
    {
        [IgnoreDataMember]
        public string sessionToken { get; set; }
        
        [IgnoreDataMember]
        public string[] activeCredentialTypes { get; set; }

        public string sessionId { get; set; }
        public string userSnId { get; set; }
        public string guid { get; set; }
        public long userDbId { get; set; }
        public bool payingUser { get; set; }
    }
}
