/*
 * Adapts an IClientHttpSettings source to IHttpSettingsProvider by returning its CoreHttpSettings.
 */
using Core.Http;

namespace Slots.Common.Utils.Http
{
    public class HttpSettingsProvider : IHttpSettingsProvider
    {
        private readonly IClientHttpSettings _settingsSource;

        public HttpSettingsProvider(IClientHttpSettings settingsSource)
        {
            _settingsSource = settingsSource;
        }

        public HttpSettings GetHttpSettings()
        {
            // The property is read on each call, not captured at construction.
            return _settingsSource.CoreHttpSettings;
        }
    }
}
