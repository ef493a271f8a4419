/*
 * Builds a new HttpClient on each call. Settings come from the provider, or are defaults when
 * there is none. Gzip and deflate decompression are switched on from those settings. The optional
 * configurator then adjusts the handler, and an optional outer delegating handler is chained in
 * front of it. The client is created with disposeHandler set to true, so disposing the client
 * disposes the handler chain with it.
 */
using System.Net;
using System.Net.Http;

namespace Core.Http
{
    /// <summary>Makes HTTP clients with the app's settings (timeout, compression) and handler configuration.</summary>
    public class HttpClientFactory
    {
        private readonly IHttpSettingsProvider _settingsProvider;
        private readonly IHttpClientHandlerConfigurator _handlerConfigurator;

        /// <summary>
        /// With this constructor both fields stay null, so Create uses default HttpSettings (a
        /// 30-second timeout and no decompression) and skips the configurator.
        /// </summary>
        public HttpClientFactory() { }

        public HttpClientFactory(IHttpSettingsProvider settingsProvider, IHttpClientHandlerConfigurator handlerConfigurator = null)
        {
            _settingsProvider = settingsProvider;
            _handlerConfigurator = handlerConfigurator;
        }

        public HttpClient Create() => Create(null);

        /// <summary>A client whose requests go through the given handler first (then the configured one).</summary>
        public HttpClient Create(DelegatingHandler outerHandler)
        {
            var settings = _settingsProvider?.GetHttpSettings() ?? new HttpSettings();
            var handler = new HttpClientHandler();
            if (settings.IsCompressionGzipEnabled) handler.AutomaticDecompression |= DecompressionMethods.GZip;
            if (settings.IsCompressionDeflateEnabled) handler.AutomaticDecompression |= DecompressionMethods.Deflate;
            _handlerConfigurator?.Configure(handler);
            if (outerHandler != null) outerHandler.InnerHandler = handler;
            return new HttpClient((HttpMessageHandler)outerHandler ?? handler, true) { Timeout = settings.HttpTimeout };
        }
    }
}
