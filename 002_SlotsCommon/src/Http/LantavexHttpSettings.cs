/*
 * The constructor builds the client HTTP settings from dynamic config keys: timeout in seconds,
 * gzip and deflate flags, the network check interval and an array of minimal response times. If
 * any read throws, the settings fall back to defaults.
 */
using System;
using Core.Http;

namespace Slots.Common.Utils.Http
{
    public class LantavexHttpSettings : IClientHttpSettings
    {
        public HttpSettings CoreHttpSettings { get; private set; }
        public int[] MinimalResponseTimesInMs { get; private set; } 
        
        public int NetworkCheckIntervalMs { get; private set; }
        public LantavexHttpSettings(Slots.Common.Config.DynamicConfig dynamicConfig)
        {
            try
            {
                // A value of 30 under network:http_timeout gives a 30 second HttpTimeout.
                CoreHttpSettings =
                    new HttpSettings
                    {
                        HttpTimeout =
                            TimeSpan.FromSeconds(dynamicConfig.GetValue<long>("network:http_timeout")),
                        IsCompressionGzipEnabled = dynamicConfig.GetValue<bool>("network:http_enableCompressionGzip"),
                        IsCompressionDeflateEnabled = dynamicConfig.GetValue<bool>(
                            "network:http_enableCompressionDeflate")
                    };
                
                // The config value is read as a long and cast to int.
                NetworkCheckIntervalMs = 
                    (int)dynamicConfig.GetValue<long>("network:http_networkCheckIntervalMs");

                MinimalResponseTimesInMs =
                    dynamicConfig.GetArrayOf<int>("network:http_minimalWaitTimesMs");

            }
            catch
            {
                // The fallback replaces CoreHttpSettings and MinimalResponseTimesInMs even if they
                // were already read. NetworkCheckIntervalMs keeps whatever was assigned before the
                // exception, otherwise 0.
                InitDefaultSetting();
            }
        }
        
        void InitDefaultSetting()
        {
            // The default is a 10 second timeout; other HttpSettings members keep their initial
            // values.
            CoreHttpSettings =
                new HttpSettings
                {
                    HttpTimeout =
                        TimeSpan.FromSeconds(10f)
                };
                    
            MinimalResponseTimesInMs = Array.Empty<int>();
        }
        
    }
}
