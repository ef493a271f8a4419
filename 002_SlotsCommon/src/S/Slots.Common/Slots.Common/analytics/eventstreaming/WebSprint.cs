/*
 * Declares seven analytics event types for app startup, config load, login, client and asset
 * readiness, and in-app closing. Each is a subclass of ESEventBase that passes a fixed event name
 * to the base constructor. Every constructor takes its values as object and stores each one as a
 * string formatted with the invariant culture, keeping null as null. All seven share
 * time_elapsed_ms and funnel_id, so one timing funnel can be followed across them.
 */
using EventStreaming;
using System;
using System.Globalization;


namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// The event sent when the application is started.
    /// </summary>
    
    public class ApplicationStartedEvent : ESEventBase
    {
        /// <summary>
        /// These public string fields hold the already formatted values, and no event here changes
        /// them after construction.
        /// </summary>
        public string time_elapsed_ms;

        public string funnel_id;

        public string device_architecture;

        /// <summary>
        /// The parameters are typed object so callers can pass an int, long, double or string
        /// without converting first.
        /// </summary>
        public ApplicationStartedEvent(
            object timeElapsedMs,
            object funnelId,
            object deviceArchitecture) : base("application_started")
        {
            // The null test matters because Convert.ToString(object, IFormatProvider) returns an
            // empty string for null, so without it a missing value would become "" rather than
            // staying null. InvariantCulture makes 12.5 yield "12.5" even where the current
            // culture writes "12,5".
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
            this.device_architecture = deviceArchitecture != null ? Convert.ToString(deviceArchitecture, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the dynamic config is loaded.
    /// </summary>
    
    public class DynamicConfigLoadedEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public string dynamic_config_version;

        public DynamicConfigLoadedEvent(
            object timeElapsedMs,
            object funnelId,
            object dynamicConfigVersion) : base("dynamic_config_loaded")
        {
            // As in ApplicationStartedEvent, each argument becomes an invariant-culture string, so
            // a version of 3 becomes "3", and null arguments stay null.
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
            this.dynamic_config_version = dynamicConfigVersion != null ? Convert.ToString(dynamicConfigVersion, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// Login Request Sent event
    /// </summary>
    
    public class LoginRequestSentEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public LoginRequestSentEvent(
            object timeElapsedMs,
            object funnelId) : base("login_request_sent")
        {
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the login process is complete
    /// </summary>
    
    public class LoginCompleteEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public LoginCompleteEvent(
            object timeElapsedMs,
            object funnelId) : base("login_complete")
        {
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when the client is ready.
    /// </summary>
    
    public class ClientReadyEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public ClientReadyEvent(
            object timeElapsedMs,
            object funnelId) : base("client_ready")
        {
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
        }
    }

    
    /// <summary>
    /// Extends the shared timing and funnel fields with asset type, size, load time and status, all
    /// stored as strings.
    /// </summary>
    public class AssetsReadyEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public string assets_type;

        public string asset_size;

        public string time_to_load_asset;

        public string status;

        public AssetsReadyEvent(
            object timeElapsedMs,
            object funnelId,
            object assetsType,
            object assetSize,
            object timeToLoadAsset,
            object status) : base("assets_ready")
        {
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
            this.assets_type = assetsType != null ? Convert.ToString(assetsType, CultureInfo.InvariantCulture) : null;
            this.asset_size = assetSize != null ? Convert.ToString(assetSize, CultureInfo.InvariantCulture) : null;
            this.time_to_load_asset = timeToLoadAsset != null ? Convert.ToString(timeToLoadAsset, CultureInfo.InvariantCulture) : null;
            // The parameter named status hides the field, so the this. prefix is what makes the
            // assignment reach the field; without it the parameter would be assigned to itself and
            // the field would stay null.
            this.status = status != null ? Convert.ToString(status, CultureInfo.InvariantCulture) : null;
        }
    }

    /// <summary>
    /// The event sent when inapps are closed.
    /// </summary>
    
    public class InappsClosedEvent : ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        /// <summary>
        /// This has the same two-field form as LoginRequestSentEvent, LoginCompleteEvent and
        /// ClientReadyEvent; only the name passed to the base differs.
        /// </summary>
        public InappsClosedEvent(
            object timeElapsedMs,
            object funnelId) : base("inapps_closed")
        {
            this.time_elapsed_ms = timeElapsedMs != null ? Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture) : null;
            this.funnel_id = funnelId != null ? Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
        }
    }
}
