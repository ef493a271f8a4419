/*
 * Holds the client-wide Perion flag. The constructor sets it to enabled by default, and Initialize
 * replaces it with the value fetched from the global settings API, falling back to the default
 * when the call fails with an AppException.
 */
using System.Threading.Tasks;
using Slots.Common.API;
using Core;
using XLog;

namespace Slots.Common
{
    public class GlobalClientSettings
    {        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GlobalClientSettings));

        private readonly GlobalClientSettingsApi _globalClientSettingsApi;
            
        public GlobalClientSettings(GlobalClientSettingsApi globalClientSettingsApi)
        {
            _globalClientSettingsApi = globalClientSettingsApi;
            SetDefaults();
        }

        public bool IsPerionEnabled
        {
            get;
            private set;
        }

        public async Task Initialize()
        {
            var useDefaults = false;
            try
            {
                var response = await _globalClientSettingsApi.GetSettingsAsync();
                // bool.TryParse accepts only true or false, ignoring case and surrounding
                // whitespace. Anything else, including null, leaves the current value unchanged.
                if (bool.TryParse(response.Perion, out var isPerionEnabled))
                    IsPerionEnabled = isPerionEnabled;
            }
            catch (AppException e)
            {
                // Only AppException falls back to the defaults here; any other exception
                // propagates out of Initialize.
                useDefaults = true;
                Log.Error("Failed to load global client settings", e);
            }
            if (useDefaults)
                SetDefaults();
        }

        private void SetDefaults()
        {
            IsPerionEnabled = true;
        }
    }
}
