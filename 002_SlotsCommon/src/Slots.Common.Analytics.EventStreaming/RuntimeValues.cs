/*
 * Maps argument names to getters that run when a value is requested, not when the object is built.
 * The constructor captures the device info, session, settings and id service in lambdas.
 * GetArgument looks up a key and calls its getter, and TryGetArgument wraps that call so a null
 * reference inside a getter yields null.
 */
using Slots.Common.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming
{
    /// <summary>
    /// Retrieves values which are used automatically by all events. Add any
    /// variables and their retrieval functions here to ensure that they are
    /// used in all events.
    /// </summary>
    class RuntimeValues
    {
        /// <summary>
        /// Several getters return an empty string when the session object they read is null, while
        /// an unknown key makes GetArgument return null.
        /// </summary>
        readonly Dictionary<string, Func<string>> _runtimeValues;

        public RuntimeValues(IDeviceInfo deviceInfo, IGameSession gameSession, UserSettings userSettings, IIdService idService)
        {
            // client_timestamp counts seconds since the Unix epoch, and F0 rounds away the
            // fraction, so 12.6 seconds gives "13".
            _runtimeValues = new Dictionary<string, Func<string>>
            {
                { "user_id", () => gameSession.SessionInfo == null ? "" : gameSession.SessionInfo.userDbId.ToString(CultureInfo.InvariantCulture) },
                { "user_level", () => gameSession.UserLevel == null ? "" : gameSession.UserLevel.level.ToString(CultureInfo.InvariantCulture) },
                { "platform_type", () => deviceInfo.PlatformType.ToString() },
                { "client_version", () => deviceInfo.ApplicationVersion },
                { "client_type", () => ((int)gameSession.ClientType).ToString() },
                { "session_id", () => gameSession.SessionInfo != null ? gameSession.SessionInfo.sessionId : "" },
                { "user_sn_id", () => gameSession.UserInfo != null ? gameSession.UserInfo.userSnId : "" },
                { "client_runtime_guid", () => gameSession.SessionInfo != null ? gameSession.SessionInfo.guid : "" },
                { "installation_guid", () => userSettings != null ? userSettings.Guid : "" },
                { "client_timestamp", () => DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds.ToString("F0") },
                { "stacktrace", () => { return EventInfoHelper.GetCallStack(8); } }
            };

            // android_id exists only on Android, so on other platforms a lookup of that key
            // returns null.
            if (deviceInfo.PlatformType == PlatformType.Android)
            {
                _runtimeValues.Add("android_id", () => idService.GetNativeUdid());
            }
        }

        /// <summary>
        /// Gets the argument.
        /// </summary>
        /// <returns>The argument value if exists, else null.</returns>
        /// <param name="key">Key.</param>
        public string GetArgument(string key)
        {
            Func<string> func;
            return _runtimeValues.TryGetValue(key, out func) ? func() : null;
        }

        public string TryGetArgument(string key)
        {
            try
            {
                // Getters dereference gameSession, deviceInfo and idService without checks, so a
                // null reference from any of them comes back as null, just like a missing key.
                return GetArgument(key);
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }
    }
}
