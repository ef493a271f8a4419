/*
 * Holds a per-server connection limit, 100 unless changed, and applies it to each
 * HttpClientHandler passed to Configure. TrySetMaxConnectionsPerServer only changes the stored
 * value. A new limit therefore reaches only handlers configured after the call; handlers set up
 * earlier keep the old one.
 */
using System;
using System.Net;
using System.Net.Http;
using Core.Http;
using XLog;

namespace Slots.Common.Utils.Http
{
    public interface ILantavexHttpClientHandlerConfigurator
    {
        void TrySetMaxConnectionsPerServer(int maxConnectionsPerServer);
    }

    public class LantavexHttpClientHandlerConfigurator : IHttpClientHandlerConfigurator, ILantavexHttpClientHandlerConfigurator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LantavexHttpClientHandlerConfigurator));
        
        private int _maxConnectionsPerServer = 100;
        
        /// <summary>
        /// Some platforms throw NotImplementedException for the handler property. In that case the
        /// limit goes to ServicePointManager.DefaultConnectionLimit instead, which applies
        /// process-wide rather than to this one handler.
        /// </summary>
        public void Configure(HttpClientHandler httpClientHandler)
        {
            try
            {
                Log.Info($"Configuring HttpClientHandler. Connections limit is {_maxConnectionsPerServer}");
                
                httpClientHandler.MaxConnectionsPerServer = _maxConnectionsPerServer;
            }
            catch (NotImplementedException e)
            {
                Log.Warn("Setting HttpClientHandler.MaxConnectionsPerServer property is not implemented on current platform. Assign ServicePointManager.DefaultConnectionLimit instead.", e);
                
                ServicePointManager.DefaultConnectionLimit = _maxConnectionsPerServer;
            }
        }

        public void TrySetMaxConnectionsPerServer(int maxConnectionsPerServer)
        {
            // Zero and negative limits are rejected with a warning and the stored value stays. For
            // example, -5 leaves 100 in place.
            if (maxConnectionsPerServer <= 0)
            {
                Log.Warn($"Invalid value for connections limit: {maxConnectionsPerServer}. Keep use previous value: {_maxConnectionsPerServer}");
                return;
            }
            
            Log.Info($"Configure connection limit to {maxConnectionsPerServer}.");
            
            _maxConnectionsPerServer = maxConnectionsPerServer;
        }
    }
}
