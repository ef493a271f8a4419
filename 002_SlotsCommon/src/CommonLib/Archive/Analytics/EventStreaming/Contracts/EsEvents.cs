/*
 * Static factories that each build one analytics Event from a fixed event name and key/value
 * fields taken directly from the arguments. Values are not checked or converted beyond boxing, so
 * a null argument becomes a null field. The class is partial, so further factories may sit in
 * other declarations of the same type.
 */
using System.Collections.Generic;
using EventStream;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    // we try to keep names as close to redshift schema as we can to minimize mapping needed 
    // for correct etl processing

    public static partial class EsEvents
    {
        private static readonly KeyValuePair<string, object>[] EmptyArray = new KeyValuePair<string, object>[0];

        /// <summary>
        /// Key spelling is exactly what downstream sees: violationClassName keeps its capitals
        /// though the parameter is lower case, while the other keys here are lower case.
        /// </summary>
        public static Event MonitoringStrictMode(string type, string violationclassname, string violation, string stacktrace)
        {
            return new Event(
                "monitoring_strict_mode",
                new KeyValuePair<string, object>("type", type),
                new KeyValuePair<string, object>("violationClassName", violationclassname),
                new KeyValuePair<string, object>("violation", violation),
                new KeyValuePair<string, object>("stacktrace", stacktrace));
        }

        public static Event FullscreenTracking(string sourceType)
        {
            return new Event(
                "fullscreen_tracking",
                new KeyValuePair<string, object>("source_type", sourceType));
        }

        public static Event LoyaltyProgramImpressionSuccess(string action)
        {
            return new Event(
                "loyalty_program_impression_success",
                new KeyValuePair<string, object>("action", action));
        }

        public static Event LoyaltyProgramImpressionFailed(string action)
        {
            return new Event(
                "loyalty_program_impression_failed",
                new KeyValuePair<string, object>("action", action));
        }

        public static Event LoyaltyProgramUserAction(string action, string additionalData)
        {
            return new Event(
                "loyalty_program_user_action",
                new KeyValuePair<string, object>("action", action),
                new KeyValuePair<string, object>("additional_data", additionalData));
        }

        /// <summary>
        /// duration_ms is boxed as a long, while context and overlay_type remain strings; for
        /// example 250 is sent as the number 250, not the text.
        /// </summary>
        public static Event LoadingOverlayDuration(string context, long durationMs, string overlayType)
        {
            return new Event(
                "loading_overlay_duration",
                new KeyValuePair<string, object>("context", context),
                new KeyValuePair<string, object>("duration_ms", durationMs),
                new KeyValuePair<string, object>("overlay_type", overlayType));
        }

        /// <summary>
        /// Takes a single string field; its content is stored as is under null_reference_trace.
        /// </summary>
        public static Event SlotFsmErrors(string nullReferenceTrace)
        {
            return new Event(
                "slot_fsm_errors",
                new KeyValuePair<string, object>("null_reference_trace", nullReferenceTrace));
        }
    }
}
