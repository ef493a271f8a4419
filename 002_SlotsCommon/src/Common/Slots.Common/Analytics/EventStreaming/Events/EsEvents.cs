/*
 * Builds analytics events for the EventStream library. Each public static method takes typed
 * arguments and returns a new Event. The Event gets a fixed snake_case name and an array of
 * key/value pairs, one pair per argument, in the same order as the parameters. The methods share
 * no mutable state and can be called in any order. Each call that has arguments builds a fresh
 * array. The fourteen argument-free collectibles factories instead hand the class's EmptyArray
 * member to every Event they build. Arguments of value types such as int, long, double and bool
 * are boxed into object when placed in a pair. So the runtime type of a payload value follows the
 * parameter's declared type, not the key.
 */
using EventStream;
using System.Collections.Generic;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    public static partial class EsEvents
    {
        /// <summary>
        /// Reports a reconnection with five string fields. Nothing is parsed, trimmed or validated,
        /// so timeElapsedMs is sent as whatever text the caller formatted. A null argument is
        /// stored as a null value under its key rather than being dropped.
        /// </summary>
        public static Event Reconnection(string timeElapsedMs, string funnelId, string errorId, string errorDescription, string requestEndpoint)
        {
            // Pair order matches parameter order. For example, Reconnection("1500", "f1", "E7",
            // "timeout", "spin") yields time_elapsed_ms "1500" as the first pair and
            // request_endpoint "spin" as the fifth.
            return new Event(
                "reconnection",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("funnel_id", funnelId),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint)
                }
            );
        }

        /// <summary>
        /// Has the same five keys, string types and order as Reconnection, so the two Events differ
        /// only in their name string.
        /// </summary>
        public static Event SilentLogin(string timeElapsedMs, string funnelId, string errorId, string errorDescription, string requestEndpoint)
        {
            // The name "silent_login" is the only thing that separates this event from a
            // reconnection event with identical arguments.
            return new Event(
                "silent_login",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("funnel_id", funnelId),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint)
                }
            );
        }

        /// <summary>
        /// Keeps time_elapsed_ms, error_id, error_description and request_endpoint from the
        /// five-field layout above. It replaces funnel_id with unix_time and appends
        /// additional_data, giving six pairs. Unlike the fault factories below, error_id here stays
        /// a string.
        /// </summary>
        public static Event ApplicationErrors(string timeElapsedMs, string unixTime, string errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // unixTime is passed through as text, so the caller chooses its unit and format. This
            // method does no conversion, so "1700000000" and "1700000000000" would both be stored
            // unchanged.
            return new Event(
                "application_errors",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// Shares the six keys of ApplicationErrors, but errorId is a long, so error_id holds a
        /// boxed Int64 rather than a string. Code that reads error_id across these events will see
        /// both types, depending on the event name.
        /// </summary>
        public static Event Reconnect(string timeElapsedMs, string unixTime, long errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // The name is "reconnect", which is distinct from the "reconnection" produced by
            // Reconnection. The payloads differ too: six keys here against five there, with
            // unix_time in place of funnel_id.
            return new Event(
                "reconnect",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// Identical in shape and types to Reconnect. Only the event name string changes, so adding
        /// a key to one of these fault factories leaves the others unchanged unless each is edited.
        /// </summary>
        public static Event ServerFault(string timeElapsedMs, string unixTime, long errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // An errorId of 500 is stored as the boxed long 500, not as the text "500" that
            // ApplicationErrors would carry under the same key.
            return new Event(
                "server_fault",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// Same six-field layout as ServerFault, again with a long error_id and string
        /// time_elapsed_ms.
        /// </summary>
        public static Event ThirdPartyFault(string timeElapsedMs, string unixTime, long errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // The name "third_party_fault" is the only difference from the server_fault payload
            // built above.
            return new Event(
                "third_party_fault",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// Uses the same six keys and types as the preceding fault factories, under the generic
        /// name "other".
        /// </summary>
        public static Event Other(string timeElapsedMs, string unixTime, long errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // Because this layout matches Reconnect, ServerFault and ThirdPartyFault, a consumer
            // can treat all four alike apart from the name.
            return new Event(
                "other",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// This is the only factory in the file whose timeElapsedMs is a long. Here time_elapsed_ms
        /// carries a boxed Int64, while every other factory that sends this key sends a string.
        /// error_id is also a long here.
        /// </summary>
        public static Event ApiRequestTime(long timeElapsedMs, string unixTime, long errorId, string errorDescription, string requestEndpoint, string additionalData)
        {
            // Changing a parameter's declared type changes the boxed type sent under its key. For
            // example, an int 250 would box as Int32 rather than Int64, and a reader that casts to
            // long would then fail.
            return new Event(
                "api_request_time",
                new[]
                {
                    new KeyValuePair<string, object>("time_elapsed_ms", timeElapsedMs),
                    new KeyValuePair<string, object>("unix_time", unixTime),
                    new KeyValuePair<string, object>("error_id", errorId),
                    new KeyValuePair<string, object>("error_description", errorDescription),
                    new KeyValuePair<string, object>("request_endpoint", requestEndpoint),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }

        /// <summary>
        /// Uses its own eight keys, none of which appear in the fault group; description here is
        /// not error_description. response_time_ms is the only numeric parameter. elapsed,
        /// reload_elapsed_ms and resume_elapsed_ms are strings despite their names.
        /// </summary>
        public static Event UserService2Error(string url, string request, long responseTimeMs, string elapsed, string title, string description, string reloadElapsedMs, string resumeElapsedMs)
        {
            // Given responseTimeMs 320, the third pair holds a boxed long 320. The other seven
            // values are strings or null, exactly as passed.
            return new Event(
                "user_service2_error",
                new[]
                {
                    new KeyValuePair<string, object>("url", url),
                    new KeyValuePair<string, object>("request", request),
                    new KeyValuePair<string, object>("response_time_ms", responseTimeMs),
                    new KeyValuePair<string, object>("elapsed", elapsed),
                    new KeyValuePair<string, object>("title", title),
                    new KeyValuePair<string, object>("description", description),
                    new KeyValuePair<string, object>("reload_elapsed_ms", reloadElapsedMs),
                    new KeyValuePair<string, object>("resume_elapsed_ms", resumeElapsedMs)
                }
            );
        }

        /// <summary>
        /// This and the next thirteen collectibles factories take no arguments. Each passes the
        /// shared EmptyArray member instead of allocating a new array. Every Event built here
        /// receives that same array instance, so any write into it would show in all of them.
        /// </summary>
        public static Event CollectiblesChestPopupImpressionSuccess()
        {
            // The name string is the whole distinguishing content of this event.
            return new Event("collectibles_chest_popup_impression_success", EmptyArray);
        }
        /// <summary>
        /// Each Success factory in this group has a Failed twin. The twin's event name differs only
        /// in its last word, success versus failed.
        /// </summary>
        public static Event CollectiblesChestPopupImpressionFailed()
        {
            return new Event("collectibles_chest_popup_impression_failed", EmptyArray);
        }
        /// <summary>
        /// Paired with CollectiblesOpenFeatureFailed below, and like it, this factory sends no
        /// payload of its own.
        /// </summary>
        public static Event CollectiblesOpenFeatureSuccess()
        {
            return new Event("collectibles_open_feature_success", EmptyArray);
        }
        public static Event CollectiblesOpenFeatureFailed()
        {
            return new Event("collectibles_open_feature_failed", EmptyArray);
        }
        /// <summary>
        /// This location impression name has no _i_ segment, so it is a separate event from the
        /// ISuccess variant further down.
        /// </summary>
        public static Event CollectiblesLocationImpressionSuccess()
        {
            return new Event("collectibles_location_impression_success", EmptyArray);
        }
        public static Event CollectiblesLocationImpressionFailed()
        {
            return new Event("collectibles_location_impression_failed", EmptyArray);
        }
        public static Event CollectiblesLocationImpressionISuccess()
        {
            return new Event("collectibles_location_impression_i_success", EmptyArray);
        }
        /// <summary>
        /// This is the failed twin of the _i_ variant, not of the plain location impression.
        /// </summary>
        public static Event CollectiblesLocationImpressionIFailed()
        {
            return new Event("collectibles_location_impression_i_failed", EmptyArray);
        }
        /// <summary>
        /// Video group, star converter and learn more follow the same success/failed pattern with
        /// EmptyArray.
        /// </summary>
        public static Event CollectiblesVideoGroupImpressionSuccess()
        {
            return new Event("collectibles_video_group_impression_success", EmptyArray);
        }
        public static Event CollectiblesVideoGroupImpressionFailed()
        {
            return new Event("collectibles_video_group_impression_failed", EmptyArray);
        }
        public static Event CollectiblesStarConverterImpressionSuccess()
        {
            return new Event("collectibles_star_converter_impression_success", EmptyArray);
        }
        public static Event CollectiblesStarConverterImpressionFailed()
        {
            return new Event("collectibles_star_converter_impression_failed", EmptyArray);
        }
        public static Event CollectiblesLearnMoreImpressionSuccess()
        {
            return new Event("collectibles_learn_more_impression_success", EmptyArray);
        }
        /// <summary>
        /// This is the last factory in the file that passes EmptyArray. Every factory after it
        /// builds its own pair array.
        /// </summary>
        public static Event CollectiblesLearnMoreImpressionFailed()
        {
            return new Event("collectibles_learn_more_impression_failed", EmptyArray);
        }
        /// <summary>
        /// Carries two int counters boxed as Int32. A count of zero is still sent as 0 rather than
        /// being omitted, so both keys are always present.
        /// </summary>
        public static Event CollectiblesChestPopupCloseImpression(int nextButtonClickCount, int skipButtonClickCount)
        {
            // For example, 3 next clicks and 0 skip clicks produce next_button_click_count 3
            // followed by skip_button_click_count 0.
            return new Event(
                "collectibles_chest_popup_close_impression",
                new[]
                {
                    new KeyValuePair<string, object>("next_button_click_count", nextButtonClickCount),
                    new KeyValuePair<string, object>("skip_button_click_count", skipButtonClickCount)
                }
            );
        }
        /// <summary>
        /// option_id is the only pair. CollectiblesConversionFailed builds the same single key, so
        /// the success and failure events for one option differ only by name.
        /// </summary>
        public static Event CollectiblesConversionSuccess(int optionId)
        {
            return new Event(
                "collectibles_conversion_success",
                new[]
                {
                    new KeyValuePair<string, object>("option_id", optionId)
                }
            );
        }
        /// <summary>
        /// optionId is an int, so it is boxed as Int32 and is not converted to text.
        /// </summary>
        public static Event CollectiblesConversionFailed(int optionId)
        {
            return new Event(
                "collectibles_conversion_failed",
                new[]
                {
                    new KeyValuePair<string, object>("option_id", optionId)
                }
            );
        }
        /// <summary>
        /// cardIds is a single string, so any list of card ids is joined by the caller before the
        /// call. cardPackageId is an int, while requestId and messageTriggerType stay text.
        /// </summary>
        public static Event CollectiblesChestMessageReceived(string requestId, int cardPackageId, string cardIds, string messageTriggerType)
        {
            return new Event(
                "collectibles_chest_message_received",
                new[]
                {
                    new KeyValuePair<string, object>("request_id", requestId),
                    new KeyValuePair<string, object>("card_package_id", cardPackageId),
                    new KeyValuePair<string, object>("card_ids", cardIds),
                    new KeyValuePair<string, object>("message_trigger_type", messageTriggerType)
                }
            );
        }
        /// <summary>
        /// Three free-text fields, passed through without change. The content and encoding of
        /// additionalData are left entirely to the caller.
        /// </summary>
        public static Event LuluCashbackFlowLogs(string messageType, string description, string additionalData)
        {
            return new Event(
                "lulu_cashback_flow_logs",
                new[]
                {
                    new KeyValuePair<string, object>("message_type", messageType),
                    new KeyValuePair<string, object>("description", description),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }
        /// <summary>
        /// Mixes int wedge ids and respin count with a long coin amount. Because coins is long, an
        /// amount above Int32.MaxValue (2,147,483,647) such as 3,000,000,000 is stored without
        /// overflow at this step.
        /// </summary>
        public static Event SuperBonusUserSpin(int outerWedgeId, int innerWedgeId, string playType, long coins, int respinCount, string transactionId)
        {
            // outer_wedge_id comes before inner_wedge_id in the payload, matching the parameter
            // order. transaction_id is last.
            return new Event(
                "super_bonus_user_spin",
                new[]
                {
                    new KeyValuePair<string, object>("outer_wedge_id", outerWedgeId),
                    new KeyValuePair<string, object>("inner_wedge_id", innerWedgeId),
                    new KeyValuePair<string, object>("play_type", playType),
                    new KeyValuePair<string, object>("coins", coins),
                    new KeyValuePair<string, object>("respin_count", respinCount),
                    new KeyValuePair<string, object>("transaction_id", transactionId)
                }
            );
        }
        /// <summary>
        /// A single-field event whose entire payload is the additionalData string, stored even when
        /// null or empty.
        /// </summary>
        public static Event TreasurePearl(string additionalData)
        {
            return new Event(
                "treasure_pearl",
                new[]
                {
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }
        /// <summary>
        /// Has the same three-field shape as LuluCashbackFlowLogs, but trigger_type takes the place
        /// of description.
        /// </summary>
        public static Event Challenges2MessageReceived(string messageType, string triggerType, string additionalData)
        {
            return new Event(
                "challenges2_message_received",
                new[]
                {
                    new KeyValuePair<string, object>("message_type", messageType),
                    new KeyValuePair<string, object>("trigger_type", triggerType),
                    new KeyValuePair<string, object>("additional_data", additionalData)
                }
            );
        }
        /// <summary>
        /// Twelve string fields, all passed through unchanged. Keys are spelled as the parameters,
        /// so next_mca_rorate_after keeps that exact spelling, and any reader must match it
        /// character for character.
        /// </summary>
        public static Event InAppImpressionSuccess(string tranFunnelId, string inAppId, string inAppName, string imageUrl, string inAppType, string priority, string nextMcaRorateAfter, string nextMcaInAppId, string action, string actionData, string group, string contentType)
        {
            // priority is sent as text here, so "10" and "9" would sort as strings unless a
            // consumer converts them.
            return new Event(
                "in_app_impression_success",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("in_app_id", inAppId),
                    new KeyValuePair<string, object>("in_app_name", inAppName),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("in_app_type", inAppType),
                    new KeyValuePair<string, object>("priority", priority),
                    new KeyValuePair<string, object>("next_mca_rorate_after", nextMcaRorateAfter),
                    new KeyValuePair<string, object>("next_mca_in_app_id", nextMcaInAppId),
                    new KeyValuePair<string, object>("action", action),
                    new KeyValuePair<string, object>("action_data", actionData),
                    new KeyValuePair<string, object>("group", group),
                    new KeyValuePair<string, object>("content_type", contentType)
                }
            );
        }
        /// <summary>
        /// Uses the same twelve keys in the same order as InAppImpressionSuccess; only the event
        /// name differs. Editing one list without the other would make the success and failure
        /// events carry different schemas.
        /// </summary>
        public static Event InAppImpressionFail(string tranFunnelId, string inAppId, string inAppName, string imageUrl, string inAppType, string priority, string nextMcaRorateAfter, string nextMcaInAppId, string action, string actionData, string group, string contentType)
        {
            return new Event(
                "in_app_impression_fail",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("in_app_id", inAppId),
                    new KeyValuePair<string, object>("in_app_name", inAppName),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("in_app_type", inAppType),
                    new KeyValuePair<string, object>("priority", priority),
                    new KeyValuePair<string, object>("next_mca_rorate_after", nextMcaRorateAfter),
                    new KeyValuePair<string, object>("next_mca_in_app_id", nextMcaInAppId),
                    new KeyValuePair<string, object>("action", action),
                    new KeyValuePair<string, object>("action_data", actionData),
                    new KeyValuePair<string, object>("group", group),
                    new KeyValuePair<string, object>("content_type", contentType)
                }
            );
        }
        /// <summary>
        /// Thirteen fields. userAction and the three video lengths are ints, and the rest are
        /// strings, including priority and inAppType as in the impression events.
        /// </summary>
        public static Event InAppUserAction(string tranFunnelId, string inAppId, string inAppName, string imageUrl, int userAction, string action, string actionData, string group, string priority, string inAppType, int videoLength, int replayVideoLength, int originalVideoLength)
        {
            // The key order differs from the impression pair: user_action sits after image_url,
            // and priority follows group. Positional readers must not assume the impression
            // layout.
            return new Event(
                "in_app_user_action",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("in_app_id", inAppId),
                    new KeyValuePair<string, object>("in_app_name", inAppName),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("user_action", userAction),
                    new KeyValuePair<string, object>("action", action),
                    new KeyValuePair<string, object>("action_data", actionData),
                    new KeyValuePair<string, object>("group", group),
                    new KeyValuePair<string, object>("priority", priority),
                    new KeyValuePair<string, object>("in_app_type", inAppType),
                    new KeyValuePair<string, object>("video_length", videoLength),
                    new KeyValuePair<string, object>("replay_video_length", replayVideoLength),
                    new KeyValuePair<string, object>("original_video_length", originalVideoLength)
                }
            );
        }
        /// <summary>
        /// Three bools become boxed Boolean values, and numberInapps and spotId become boxed Int32.
        /// Unlike most in-app events, there is no in_app_name or image_url.
        /// </summary>
        public static Event InAppImpressionOpen(string openSource, string inAppId, int numberInapps, bool hasInapps, bool isViewed, bool isLastInappViewed, string inappsType, int spotId)
        {
            // in_app_id sits second here, after open_source, rather than at the head of the list.
            return new Event(
                "in_app_impression_open",
                new[]
                {
                    new KeyValuePair<string, object>("open_source", openSource),
                    new KeyValuePair<string, object>("in_app_id", inAppId),
                    new KeyValuePair<string, object>("number_inapps", numberInapps),
                    new KeyValuePair<string, object>("has_inapps", hasInapps),
                    new KeyValuePair<string, object>("is_viewed", isViewed),
                    new KeyValuePair<string, object>("is_last_inapp_viewed", isLastInappViewed),
                    new KeyValuePair<string, object>("inapps_type", inappsType),
                    new KeyValuePair<string, object>("spot_id", spotId)
                }
            );
        }
        /// <summary>
        /// Carries no in_app_id, only flags and counters. An inappsLeft of 0 is still sent, and
        /// four of the nine values are booleans.
        /// </summary>
        public static Event InAppImpressionClose(bool statusChanged, int inappsLeft, bool lastInappStatusChanged, bool isActiveTab, bool hasInapps, bool isViewed, bool isLastInappViewed, string inappsType, int spotId)
        {
            // has_inapps, is_viewed, is_last_inapp_viewed, inapps_type and spot_id repeat the keys
            // and types of InAppImpressionOpen, so open and close events can be compared on them.
            return new Event(
                "in_app_impression_close",
                new[]
                {
                    new KeyValuePair<string, object>("status_changed", statusChanged),
                    new KeyValuePair<string, object>("inapps_left", inappsLeft),
                    new KeyValuePair<string, object>("last_inapp_status_changed", lastInappStatusChanged),
                    new KeyValuePair<string, object>("is_active_tab", isActiveTab),
                    new KeyValuePair<string, object>("has_inapps", hasInapps),
                    new KeyValuePair<string, object>("is_viewed", isViewed),
                    new KeyValuePair<string, object>("is_last_inapp_viewed", isLastInappViewed),
                    new KeyValuePair<string, object>("inapps_type", inappsType),
                    new KeyValuePair<string, object>("spot_id", spotId)
                }
            );
        }
        /// <summary>
        /// Shares the int video length trio with InAppUserAction. spotId and inappsLeft are ints,
        /// and the rest are strings.
        /// </summary>
        public static Event InAppImpressionViewed(string inappsType, string inAppId, int spotId, int inappsLeft, string inAppName, int videoLength, int replayVideoLength, int originalVideoLength)
        {
            // inapps_type leads this payload, whereas InAppImpressionOpen places it near the end.
            return new Event(
                "in_app_impression_viewed",
                new[]
                {
                    new KeyValuePair<string, object>("inapps_type", inappsType),
                    new KeyValuePair<string, object>("in_app_id", inAppId),
                    new KeyValuePair<string, object>("spot_id", spotId),
                    new KeyValuePair<string, object>("inapps_left", inappsLeft),
                    new KeyValuePair<string, object>("in_app_name", inAppName),
                    new KeyValuePair<string, object>("video_length", videoLength),
                    new KeyValuePair<string, object>("replay_video_length", replayVideoLength),
                    new KeyValuePair<string, object>("original_video_length", originalVideoLength)
                }
            );
        }
        /// <summary>
        /// Only the tab type is reported, as a single string pair.
        /// </summary>
        public static Event InAppImpressionSwitchTab(string inappsType)
        {
            return new Event(
                "in_app_impression_switch_tab",
                new[]
                {
                    new KeyValuePair<string, object>("inapps_type", inappsType)
                }
            );
        }
        /// <summary>
        /// promoCodeMultiplier is a string, so a multiplier of 1.5 arrives as whatever text the
        /// caller formatted, such as "1.5" or "1,5". pageId is also text.
        /// </summary>
        public static Event PaymentPageImpressionSuccess(string tranFunnelId, string imageUrl, string buyButtonUrl, string pageId, string promoCode, string promoCodeMultiplier)
        {
            return new Event(
                "payment_page_impression_success",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("buy_button_url", buyButtonUrl),
                    new KeyValuePair<string, object>("page_id", pageId),
                    new KeyValuePair<string, object>("promo_code", promoCode),
                    new KeyValuePair<string, object>("promo_code_multiplier", promoCodeMultiplier)
                }
            );
        }
        /// <summary>
        /// Mirrors PaymentPageImpressionSuccess key for key and type for type; only the event name
        /// differs.
        /// </summary>
        public static Event PaymentPageImpressionFail(string tranFunnelId, string imageUrl, string buyButtonUrl, string pageId, string promoCode, string promoCodeMultiplier)
        {
            return new Event(
                "payment_page_impression_fail",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("buy_button_url", buyButtonUrl),
                    new KeyValuePair<string, object>("page_id", pageId),
                    new KeyValuePair<string, object>("promo_code", promoCode),
                    new KeyValuePair<string, object>("promo_code_multiplier", promoCodeMultiplier)
                }
            );
        }

        /// <summary>
        /// Eleven fields. userAction and isQuickBuyPayment are ints, so the quick-buy flag is sent
        /// as a boxed Int32, not a Boolean. optionCost, chosenOptionNumber and optionQuantity are
        /// strings.
        /// </summary>
        public static Event PaymentPageUserAction(string tranFunnelId, string imageUrl, string buyButtonUrl, int userAction, string optionCost, string optionSkuId, string chosenOptionNumber, 
            string optionQuantity, int isQuickBuyPayment, string skuAdditionalData, string pageId)
        {
            // page_id closes this list, while the payment page impression events place it fourth,
            // after buy_button_url.
            return new Event(
                "payment_page_user_action",
                new[]
                {
                    new KeyValuePair<string, object>("tran_funnel_id", tranFunnelId),
                    new KeyValuePair<string, object>("image_url", imageUrl),
                    new KeyValuePair<string, object>("buy_button_url", buyButtonUrl),
                    new KeyValuePair<string, object>("user_action", userAction),
                    new KeyValuePair<string, object>("option_cost", optionCost),
                    new KeyValuePair<string, object>("option_sku_id", optionSkuId),
                    new KeyValuePair<string, object>("chosen_option_number", chosenOptionNumber),
                    new KeyValuePair<string, object>("option_quantity", optionQuantity),
                    new KeyValuePair<string, object>("is_quick_buy_payment", isQuickBuyPayment),
                    new KeyValuePair<string, object>("sku_additional_data", skuAdditionalData),
                    new KeyValuePair<string, object>("page_id", pageId)
                }
            );
        }

        /// <summary>
        /// price is a double, so a value such as 4.99 is stored as the nearest binary double and
        /// may print with extra digits. The ids and percentageExtra are boxed Int32.
        /// </summary>
        public static Event DtcInappImpressionSuccess(int transactionSourceTypeId, int paymentPageId, int pageOptionId, string mobileProductId, double price, int percentageExtra)
        {
            // mobileProductId is the only text value in this payload.
            return new Event(
                "dtc_inapp_impression_success",
                new[]
                {
                    new KeyValuePair<string, object>("transaction_source_type_id", transactionSourceTypeId),
                    new KeyValuePair<string, object>("payment_page_id", paymentPageId),
                    new KeyValuePair<string, object>("page_option_id", pageOptionId),
                    new KeyValuePair<string, object>("mobile_product_id", mobileProductId),
                    new KeyValuePair<string, object>("price", price),
                    new KeyValuePair<string, object>("percentage_extra", percentageExtra)
                }
            );
        }
        /// <summary>
        /// Same payload as DtcInappImpressionSuccess with user_action prepended. Here user_action
        /// is a string, unlike the int user_action in InAppUserAction and PaymentPageUserAction.
        /// </summary>
        public static Event DtcInappUserAction(string userAction, int transactionSourceTypeId, int paymentPageId, int pageOptionId, string mobileProductId, double price, int percentageExtra)
        {
            // Apart from the leading user_action, the key order matches the impression event
            // exactly.
            return new Event(
                "dtc_inapp_user_action",
                new[]
                {
                    new KeyValuePair<string, object>("user_action", userAction),
                    new KeyValuePair<string, object>("transaction_source_type_id", transactionSourceTypeId),
                    new KeyValuePair<string, object>("payment_page_id", paymentPageId),
                    new KeyValuePair<string, object>("page_option_id", pageOptionId),
                    new KeyValuePair<string, object>("mobile_product_id", mobileProductId),
                    new KeyValuePair<string, object>("price", price),
                    new KeyValuePair<string, object>("percentage_extra", percentageExtra)
                }
            );
        }
        /// <summary>
        /// Only a correlation id is sent. The pending impression and pending closed events carry
        /// the same key, so matching ids link the two.
        /// </summary>
        public static Event DtcInappPendingImpression(string correlationId)
        {
            return new Event(
                "dtc_inapp_pending_impression",
                new[]
                {
                    new KeyValuePair<string, object>("correlation_id", correlationId)
                }
            );
        }

        /// <summary>
        /// Has the same single correlation_id key as DtcInappPendingImpression; only the event name
        /// differs.
        /// </summary>
        public static Event DtcInappPendingClosed(string correlationId)
        {
            return new Event(
                "dtc_inapp_pending_closed",
                new[]
                {
                    new KeyValuePair<string, object>("correlation_id", correlationId)
                }
            );
        }
    }
}
