/*
 * Collects context values under snake_case keys in two private dictionaries: plain values that are
 * stored when set, and functions that are stored and called only when the value is read. Every Set
 * method writes exactly one key, replacing any earlier entry, and its Clear partner removes that
 * key again. GetValue looks in the plain values first and then invokes the matching function, so a
 * function's result is fresh on each read. The two key sets are disjoint, and UserSeed is a plain
 * property kept outside both dictionaries, so GetValue never returns it.
 */
using System;
using System.Collections.Generic;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public class AmbientContextInternal : IAmbientContext
    {
        /// <summary>
        /// Holds the eight fixed keys, app_version through total_ram_mb; the initial capacity
        /// matches that count, so filling every key needs no resize.
        /// </summary>
        private readonly Dictionary<string, object> _dynamicValues = new Dictionary<string, object>(8);
        /// <summary>
        /// Holds the fifteen function-backed keys, from client_runtime_guid to browser_version; the
        /// capacity of 15 equals that count.
        /// </summary>
        private readonly Dictionary<string, Func<object>> _evaluatedValues = new Dictionary<string, Func<object>>(15);

        public int UserSeed { get; set; }

        /// <summary>
        /// Returns null for an unknown key, and also when a stored value is null, so callers cannot
        /// tell the two apart; a null key makes Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public object GetValue(string key)
        {
            object valueFromDynamicSource;
            if (_dynamicValues.TryGetValue(key, out valueFromDynamicSource))
                return valueFromDynamicSource;

            Func<object> valueFromEvaluatingSource;
            // The function runs on every lookup with no caching, and any exception it throws
            // propagates to the caller of GetValue.
            return _evaluatedValues.TryGetValue(key, out valueFromEvaluatingSource) ? valueFromEvaluatingSource() : null;
        }

        #region AppVersion

        /// <summary>
        /// Stores the value as given, null included; a stored null still counts as present, so
        /// GetValue returns it directly rather than trying the function dictionary.
        /// </summary>
        public void SetAppVersion(string appVersion)
        {
            _dynamicValues["app_version"] = appVersion;
        }

        public void ClearAppVersion()
        {
            // Removing a key that is not present has no effect, so Clear methods may be called
            // repeatedly or before any Set.
            _dynamicValues.Remove("app_version");
        }

        #endregion

        #region DeviceName

        public void SetDeviceName(string deviceName)
        {
            _dynamicValues["device_name"] = deviceName;
        }

        public void ClearDeviceName()
        {
            _dynamicValues.Remove("device_name");
        }

        #endregion

        #region OsName

        public void SetOsName(string osName)
        {
            _dynamicValues["os_name"] = osName;
        }

        public void ClearOsName()
        {
            _dynamicValues.Remove("os_name");
        }

        #endregion

        #region OsVersion

        public void SetOsVersion(string osVersion)
        {
            _dynamicValues["os_version"] = osVersion;
        }

        public void ClearOsVersion()
        {
            _dynamicValues.Remove("os_version");
        }

        #endregion

        #region PlatformType

        public void SetPlatformType(string platformType)
        {
            _dynamicValues["platform_type"] = platformType;
        }

        public void ClearPlatformType()
        {
            _dynamicValues.Remove("platform_type");
        }

        #endregion

        #region StartType

        public void SetStartType(string startType)
        {
            _dynamicValues["start_type"] = startType;
        }

        public void ClearStartType()
        {
            _dynamicValues.Remove("start_type");
        }
        #endregion

        #region TechName

        public void SetTechName(string techName)
        {
            _dynamicValues["tech_name"] = techName;
        }

        public void ClearTechName()
        {
            _dynamicValues.Remove("tech_name");
        }

        #endregion

        #region TotalRamMb

        /// <summary>
        /// The int is boxed once at set time, so later changes to the caller's variable are not
        /// seen; a function-backed key is needed for live values.
        /// </summary>
        public void SetTotalRamMb(int totalRamMb)
        {
            _dynamicValues["total_ram_mb"] = totalRamMb;
        }

        public void ClearTotalRamMb()
        {
            _dynamicValues.Remove("total_ram_mb");
        }

        #endregion

        #region ClientRuntimeGuid

        public void SetClientRuntimeGuidFunc(Func<string> clientRuntimeGuid)
        {
            // The delegate is wrapped rather than called, so the GUID is read at each GetValue; a
            // null argument is accepted here and only fails when GetValue invokes it.
            _evaluatedValues["client_runtime_guid"] = () => clientRuntimeGuid();
        }

        public void ClearClientRuntimeGuidFunc()
        {
            // After removal GetValue returns null for client_runtime_guid until the function is
            // set again.
            _evaluatedValues.Remove("client_runtime_guid");
        }

        #endregion

        #region ClientTimestamp

        public void SetClientTimestampFunc(Func<string> clientTimestamp)
        {
            // A timestamp function set once yields whatever it returns at the moment of each
            // GetValue call, not the value at the time of this call.
            _evaluatedValues["client_timestamp"] = () => clientTimestamp();
        }

        public void ClearClientTimestampFunc()
        {
            _evaluatedValues.Remove("client_timestamp");
        }

        #endregion

        #region ClientType

        public void SetClientTypeFunc(Func<int> clientType)
        {
            // Func<int> cannot be stored as Func<object> directly, so the lambda boxes the int
            // result; each read produces a new boxed value.
            _evaluatedValues["client_type"] = () => (object)clientType();
        }

        public void ClearClientTypeFunc()
        {
            _evaluatedValues.Remove("client_type");
        }

        #endregion

        #region Environment

        public void SetEnvironmentFunc(Func<string> environment)
        {
            _evaluatedValues["environment"] = () => environment();
        }

        public void ClearEnvironmentFunc()
        {
            _evaluatedValues.Remove("environment");
        }

        #endregion

        #region LoginMode

        public void SetLoginModeFunc(Func<string> loginMode)
        {
            _evaluatedValues["login_mode"] = () => loginMode();
        }

        public void ClearLoginModeFunc()
        {
            _evaluatedValues.Remove("login_mode");
        }

        #endregion

        #region SessionId

        public void SetSessionIdFunc(Func<string> sessionId)
        {
            _evaluatedValues["session_id"] = () => sessionId();
        }

        public void ClearSessionIdFunc()
        {
            _evaluatedValues.Remove("session_id");
        }

        #endregion

        #region UserBalance

        public void SetUserBalanceFunc(Func<long> userBalance)
        {
            // Same boxing wrapper as for the int keys, here for a long balance read at lookup
            // time.
            _evaluatedValues["user_balance"] = () => (object)userBalance();
        }

        public void ClearUserBalanceFunc()
        {
            _evaluatedValues.Remove("user_balance");
        }

        #endregion

        #region UserId

        public void SetUserIdFunc(Func<string> userId)
        {
            _evaluatedValues["user_id"] = () => userId();
        }

        public void ClearUserIdFunc()
        {
            _evaluatedValues.Remove("user_id");
        }

        #endregion

        #region UserLevel

        public void SetUserLevelFunc(Func<string> userLevel)
        {
            _evaluatedValues["user_level"] = () => userLevel();
        }

        public void ClearUserLevelFunc()
        {
            _evaluatedValues.Remove("user_level");
        }

        #endregion

        #region UserTier

        public void SetUserTierFunc(Func<int> userTier)
        {
            _evaluatedValues["user_tier"] = () => (object)userTier();
        }

        public void ClearUserTierFunc()
        {
            _evaluatedValues.Remove("user_tier");
        }

        #endregion

        #region UserXp

        public void SetUserXpFunc(Func<long> userXp)
        {
            _evaluatedValues["user_xp"] = () => (object)userXp();
        }

        public void ClearUserXpFunc()
        {
            _evaluatedValues.Remove("user_xp");
        }

        #endregion

        #region UserLevelGroup

        public void SetUserLevelGroupFunc(Func<int> userLevelGroup)
        {
            _evaluatedValues["user_level_group"] = () => (object)userLevelGroup();
        }

        public void ClearUserLevelGroupFunc()
        {
            _evaluatedValues.Remove("user_level_group");
        }

        #endregion

        #region LobbyVersion

        public void SetLobbyVersionFunc(Func<string> lobbyVersion)
        {
            _evaluatedValues["lobby_version"] = () => lobbyVersion();
        }

        public void ClearLobbyVersionFunc()
        {
            _evaluatedValues.Remove("lobby_version");
        }

        #endregion

        #region BrowserType

        public void SetBrowserTypeFunc(Func<string> browserType)
        {
            _evaluatedValues["browser_type"] = () => browserType();
        }

        public void ClearBrowserTypeFunc()
        {
            _evaluatedValues.Remove("browser_type");
        }

        #endregion

        #region BrowserVersion

        public void SetBrowserVersionFunc(Func<string> browserVersion)
        {
            _evaluatedValues["browser_version"] = () => browserVersion();
        }

        public void ClearBrowserVersionFunc()
        {
            _evaluatedValues.Remove("browser_version");
        }

        #endregion
    }
}
