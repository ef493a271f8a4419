/*
 * Holds the settings the HTTP client factory applies (timeout and accepted compressions), the
 * interfaces that supply them, and one that can adjust each new handler.
 */
using System;
using System.Net.Http;

namespace Core.Http
{
    /// <summary>How the app's HTTP clients behave.</summary>
    public class HttpSettings
    {
        /// <summary>
        /// These defaults, 30 seconds and no decompression, apply when the factory has no provider
        /// or the provider returns null.
        /// </summary>
        public TimeSpan HttpTimeout { get; set; } = TimeSpan.FromSeconds(30);
        public bool IsCompressionGzipEnabled { get; set; }
        public bool IsCompressionDeflateEnabled { get; set; }
    }

    /// <summary>The HTTP settings the client reads from its configuration.</summary>
    public interface IClientHttpSettings
    {
        HttpSettings CoreHttpSettings { get; }
        int[] MinimalResponseTimesInMs { get; }
        int NetworkCheckIntervalMs { get; }
    }

    public interface IHttpSettingsProvider
    {
        HttpSettings GetHttpSettings();
    }

    public interface IHttpClientHandlerConfigurator
    {
        void Configure(HttpClientHandler httpClientHandler);
    }
}
