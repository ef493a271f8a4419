/*
 * Extends the cache-control client setup with fixed default headers. Expect: 100-continue is
 * turned off, and the User-Agent from the injected provider is added.
 */
using System.Net.Http;
using ApiCommunication.API.Infra;
using ApiCommunication.Network;
using Core.Http;
using XLog;

namespace Slots.Common.Utils.Http
{
    public class LantavexHttpClientConfigurator : CacheControlHttpClientConfigurator
    {
        private readonly IUserAgentProvider _userAgentProvider;
        
        public LantavexHttpClientConfigurator(IUserAgentProvider userAgentProvider)
        {
            _userAgentProvider = userAgentProvider;
        }

        public override void Configure(HttpClient client, RpcAddress rpcAddress)
        {
            base.Configure(client, rpcAddress);

            client.DefaultRequestHeaders.ExpectContinue = false;
            
            // With UserAgentProvider, this throws InvalidOperationException until that provider's
            // Initialize has finished.
            client.DefaultRequestHeaders.Add("User-Agent", _userAgentProvider.UserAgent);
        }
    }
}
