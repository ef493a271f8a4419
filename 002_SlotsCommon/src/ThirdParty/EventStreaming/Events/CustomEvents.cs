/*
 * Defines string keys for analytics event fields and a set of event classes derived from
 * ESEventBase. Each event class passes its own fixed snake_case string to the base constructor.
 * When a class carries data, it takes every value as an object and stores it in a public string
 * field, formatted with the invariant culture, with null kept as null. ReconnectEvent,
 * ApplicationErrorsEvent, ServerFaultEvent, ThirdPartyFaultEvent, OtherEvent and
 * ApiRequestTimeEvent share the same six fields and constructor body, so the base string is all
 * that tells them apart. The field names repeat EventFields values, but no class refers to
 * EventFields.
 */
using System;
using System.Globalization;
using EventStreaming;

namespace Slots.Common.Analytics.EventStreaming.Events
{
    /// <summary>
    /// Holds only const strings. C# copies a const value into every place that reads it at build
    /// time, so a changed value reaches other assemblies only after they are rebuilt. As written,
    /// no two constants share a value.
    /// </summary>
    public class EventFields
    {
        /// <summary>
        /// Unique user id regardless of
        /// login mode
        /// </summary>
        public const string UserId = "user_id";

        /// <summary>
        /// Unique client run id
        /// </summary>
        public const string ClientRuntimeGuid = "client_runtime_guid";

        /// <summary>
        /// Iso 8601 UTC time stamp of the client
        /// </summary>
        public const string ClientTimestamp = "client_timestamp";

        /// <summary>
        /// Client type (e.g.: Slots)
        /// </summary>
        public const string ClientType = "client_type";

        /// <summary>
        /// Session identifier. This id links different events of the same user.
        /// </summary>
        public const string SessionId = "session_id";

        /// <summary>
        /// User’s SN Id
        /// </summary>
        public const string UserSnId = "user_sn_id";

        /// <summary>
        /// User balance (e.g.: 1586874)
        /// </summary>
        public const string UserBalance = "user_balance";

        /// <summary>
        /// User level integer value
        /// </summary>
        public const string UserLevel = "user_level";

        /// <summary>
        /// User XP integer value
        /// </summary>
        public const string UserXp = "user_xp";

        /// <summary>
        /// User tier
        /// </summary>
        public const string UserTier = "user_tier";

        /// <summary>
        /// Login mode of the user (e.g.: Guest, Amazon)
        /// </summary>
        public const string LoginMode = "login_mode";

        /// <summary>
        /// The version of the application (e.g.: 5.18)
        /// </summary>
        public const string AppVersion = "app_version";

        /// <summary>
        /// The operating system name of the device running the game/app
        /// </summary>
        public const string OsName = "os_name";

        /// <summary>
        /// The operating system version of the device running the game/app
        /// </summary>
        public const string OsVersion = "os_version";

        /// <summary>
        /// The brand and model of the device running the game/app
        /// </summary>
        public const string DeviceName = "device_name";

        /// <summary>
        /// The play.amazon.com user id of the device used to run the game
        /// </summary>
        public const string ClientUid = "client_uid";

        /// <summary>
        /// The platform from which the game is accessed
        /// </summary>
        public const string PlatformType = "platform_type";

        /// <summary>
        /// From here on the constants have no doc comments. TimeElapsedMs through TransactionId
        /// give, in order of first use, the exact names of the public fields in the event classes
        /// below; for example, this one matches the time_elapsed_ms field.
        /// </summary>
        public const string TimeElapsedMs = "time_elapsed_ms";

        /// <summary>
        /// Only ReconnectionEvent and SilentLoginEvent have a funnel_id field; the six-field events
        /// carry unix_time and additional_data instead.
        /// </summary>
        public const string FunnelId = "funnel_id";

        /// <summary>
        /// ErrorId, ErrorDescription and RequestEndpoint name fields found in all eight error and
        /// timing event classes below.
        /// </summary>
        public const string ErrorId = "error_id";

        public const string ErrorDescription = "error_description";

        public const string RequestEndpoint = "request_endpoint";

        /// <summary>
        /// Names a field of the six-field events, ReconnectEvent through ApiRequestTimeEvent.
        /// </summary>
        public const string UnixTime = "unix_time";

        public const string AdditionalData = "additional_data";

        /// <summary>
        /// Both click counts belong to CollectiblesChestPopupCloseImpressionEvent.
        /// </summary>
        public const string NextButtonClickCount = "next_button_click_count";

        public const string SkipButtonClickCount = "skip_button_click_count";

        /// <summary>
        /// Shared by the collectibles conversion success and failed events.
        /// </summary>
        public const string OptionId = "option_id";

        /// <summary>
        /// RequestId through MessageTriggerType are the fields of
        /// CollectiblesChestMessageReceivedEvent.
        /// </summary>
        public const string RequestId = "request_id";

        public const string CardPackageId = "card_package_id";

        public const string CardIds = "card_ids";

        public const string MessageTriggerType = "message_trigger_type";

        /// <summary>
        /// OuterWedgeId through TransactionId are the six fields of SuperBonusUserSpinEvent, in the
        /// same order as its constructor parameters.
        /// </summary>
        public const string OuterWedgeId = "outer_wedge_id";

        public const string InnerWedgeId = "inner_wedge_id";

        public const string PlayType = "play_type";

        public const string Coins = "coins";

        public const string RespinCount = "respin_count";

        public const string TransactionId = "transaction_id";

        /// <summary>
        /// A separate key from FunnelId ("funnel_id"). From here on, no constant is the name of a
        /// field in this file's event classes.
        /// </summary>
        public const string TranFunnelId = "tran_funnel_id";

        public const string InAppId = "in_app_id";

        public const string ImageUrl = "image_url";

        public const string InAppType = "in_app_type";

        public const string Priority = "priority";

        public const string NextMcaRorateAfter = "next_mca_rorate_after";

        public const string NextMcaInAppId = "next_mca_in_app_id";

        public const string Action = "action";

        public const string ActionData = "action_data";

        /// <summary>
        /// UserAction ("user_action") is a separate key from Action, ActionData and ActionId.
        /// </summary>
        public const string UserAction = "user_action";

        public const string BuyButtonUrl = "buy_button_url";

        public const string PageId = "page_id";

        public const string PromoCode = "promo_code";

        public const string PromoCodeMultiplier = "promo_code_multiplier";

        /// <summary>
        /// OptionCost, ProductCost, MgapCost and Cost are four separate keys; none aliases another.
        /// </summary>
        public const string OptionCost = "option_cost";

        public const string OptionSkuId = "option_sku_id";

        public const string ChosenOptionNumber = "chosen_option_number";

        /// <summary>
        /// OptionQuantity, Quantity and QuantityAfterCrossOut are three separate keys.
        /// </summary>
        public const string OptionQuantity = "option_quantity";

        public const string IsQuickBuyPayment = "is_quick_buy_payment";

        public const string SkuAdditionalData = "sku_additional_data";

        public const string DialogTypeId = "dialog_type_id";

        public const string ActionId = "action_id";

        public const string IsNps = "is_nps";

        public const string ProductType = "product_type";

        public const string ProductName = "product_name";

        public const string ProductCost = "product_cost";

        public const string Status = "status";

        public const string Error = "error";

        public const string PurchaseData = "purchase_data";

        public const string AmazonUserId = "amazon_user_id";

        public const string PoId = "po_id";

        public const string Cost = "cost";

        public const string SkuId = "sku_id";

        public const string Quantity = "quantity";

        public const string QuantityDynamicAreaImageUrl = "quantity_dynamic_area_image_url";

        public const string DiscountPercentageDynamicAreaImageUrl = "discount_percentage_dynamic_area_image_url";

        public const string DiscountPercentage = "discount_percentage";

        public const string QuantityAfterCrossOut = "quantity_after_cross_out";

        /// <summary>
        /// IsEnableCrossOut ("is_enable_cross_out") and EnableCrossOut ("enable_cross_out") are
        /// different keys, so a value written under one is not found under the other.
        /// </summary>
        public const string IsEnableCrossOut = "is_enable_cross_out";

        public const string IsUpsalePo = "is_upsale_po";

        public const string AssetId = "asset_id";

        /// <summary>
        /// The bare "version" key is distinct from AppVersion and DynamicConfigVersion.
        /// </summary>
        public const string Version = "version";

        public const string EnableCrossOut = "enable_cross_out";

        public const string BuyActionSource = "buy_action_source";

        public const string PaymentMethod = "payment_method";

        public const string ApplicationState = "application_state";

        public const string DialogName = "dialog_name";

        public const string TransactionTicket = "transaction_ticket";

        public const string OrigTranId = "orig_tran_id";

        public const string MgapCost = "mgap_cost";

        public const string MgapId = "mgap_id";

        public const string WinningMultiplier = "winning_multiplier";

        public const string OrigTransactionCoins = "orig_transaction_coins";

        public const string WinTotalCoinsAmount = "win_total_coins_amount";

        public const string SourceId = "source_id";

        public const string LinkType = "link_type";

        public const string Link = "link";

        public const string CredentialType = "credential_type";

        public const string CredentialValue = "credential_value";

        public const string Carrier = "carrier";

        public const string UserAgent = "user_agent";

        public const string AppsflyerId = "appsflyer_id";

        public const string PackageSpecificToken = "package_specific_token";

        public const string IdVendor = "id_vendor";

        public const string IdAdvertiser = "id_advertiser";

        public const string IdAndroid = "id_android";

        public const string AdvertisingId = "advertising_id";

        public const string BuildSerial = "build_serial";

        public const string PushToken = "push_token";

        /// <summary>
        /// The bare "type" key is distinct from ProductType, InAppType, ToasterType and the other
        /// typed keys.
        /// </summary>
        public const string Type = "type";

        public const string State = "state";

        public const string Source = "source";

        public const string ToasterType = "toaster_type";

        public const string Mission = "mission";

        public const string WasShared = "was_shared";

        public const string Target = "target";

        /// <summary>
        /// The value is camelCase ("challengeId") even though the constant is named Challengeid;
        /// the value, not the name, is the key.
        /// </summary>
        public const string Challengeid = "challengeId";

        public const string CanBeShown = "can_be_shown";

        public const string MedalCount = "medal_count";

        public const string DeviceArchitecture = "device_architecture";

        public const string DynamicConfigVersion = "dynamic_config_version";

        public const string AssetsType = "assets_type";

        public const string AssetSize = "asset_size";

        public const string TimeToLoadAsset = "time_to_load_asset";

        public const string Message = "message";

        /// <summary>
        /// The key "stack" is distinct from StackTrace ("stack_trace") further down.
        /// </summary>
        public const string Stack = "stack";

        public const string Uri = "uri";

        public const string Reason = "reason";

        public const string Request = "request";

        public const string Response = "response";

        /// <summary>
        /// All lowercase with no underscores, unlike the snake_case pattern of most keys.
        /// </summary>
        public const string Failconnectionattempcount = "failconnectionattempcount";

        public const string Challenge = "challenge";
        public const string Amount = "amount";

        /// <summary>
        /// Bonusid and Bonustypeid hold camelCase values ("bonusId", "bonusTypeId").
        /// </summary>
        public const string Bonusid = "bonusId";

        public const string Bonustypeid = "bonusTypeId";

        /// <summary>
        /// The key "play" is distinct from PlayType ("play_type").
        /// </summary>
        public const string Play = "play";

        public const string TotalBet = "total_bet";

        /// <summary>
        /// The key "package_id" is distinct from CardPackageId ("card_package_id").
        /// </summary>
        public const string PackageId = "package_id";

        public const string TicketSource = "ticket_source";

        public const string WinDialog = "win_dialog";

        public const string StackTrace = "stack_trace";

        public const string Page = "page";

        public const string Range = "range";
    }

    /// <summary>
    /// Has five string fields filled from object arguments and passes "reconnection" to
    /// ESEventBase. Compared with ReconnectEvent ("reconnect"), it has funnel_id in place of
    /// unix_time and no additional_data.
    /// </summary>
    public class ReconnectionEvent: ESEventBase
    {
        /// <summary>
        /// These are public fields rather than properties; each name is spelled exactly like an
        /// EventFields value, here TimeElapsedMs.
        /// </summary>
        public string time_elapsed_ms;

        public string funnel_id;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        /// <summary>
        /// Every parameter is typed object, so two swapped arguments still compile. The order is
        /// timeElapsedMs, funnelId, errorId, errorDescription, requestEndpoint.
        /// </summary>
        public ReconnectionEvent(object timeElapsedMs, object funnelId, object errorId, object errorDescription, object requestEndpoint):base("reconnection")
        {
            // Null stays null instead of going through Convert.ToString, which returns an empty
            // string for null. Other values are formatted with the invariant culture: for example,
            // a double 1234.5 becomes "1234.5" even where the current culture writes "1234,5". An
            // object that is neither IConvertible nor IFormattable falls back to its own
            // ToString().
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            funnel_id = funnelId == null ? null : Convert.ToString(funnelId, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            // A string argument comes back from Convert.ToString unchanged.
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Has the same five fields and constructor body as ReconnectionEvent; only the base string
    /// "silent_login" differs, and editing one class leaves the other as it was.
    /// </summary>
    public class SilentLoginEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string funnel_id;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        /// <summary>
        /// Uses the same argument order as ReconnectionEvent: timeElapsedMs, funnelId, errorId,
        /// errorDescription, requestEndpoint.
        /// </summary>
        public SilentLoginEvent(object timeElapsedMs, object funnelId, object errorId, object errorDescription, object requestEndpoint):base("silent_login")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            funnel_id = funnelId == null ? null : Convert.ToString(funnelId, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The first of six classes with identical fields and constructor bodies; this one passes
    /// "reconnect".
    /// </summary>
    public class ReconnectEvent: ESEventBase
    {
        public string time_elapsed_ms;

        /// <summary>
        /// A numeric time such as the long 12345 is stored as "12345", since long formatting adds
        /// no group separators.
        /// </summary>
        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        /// <summary>
        /// Accepts any object. One with no formatting of its own is stored as its ToString()
        /// result, which for a plain object is its type name, so only strings and self-formatting
        /// values end up readable here.
        /// </summary>
        public string additional_data;

        /// <summary>
        /// Takes six object parameters in the order timeElapsedMs, unixTime, errorId,
        /// errorDescription, requestEndpoint, additionalData; because every parameter is object,
        /// swapped arguments still compile.
        /// </summary>
        public ReconnectEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("reconnect")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same layout as ReconnectEvent; passes "application_errors".
    /// </summary>
    public class ApplicationErrorsEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        public string additional_data;

        /// <summary>
        /// Any argument left null stays null in its field, so an event can be built with only the
        /// values at hand.
        /// </summary>
        public ApplicationErrorsEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("application_errors")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same layout as ReconnectEvent; passes "server_fault".
    /// </summary>
    public class ServerFaultEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        public string additional_data;

        /// <summary>
        /// Arguments map by position, one to one, onto the fields declared above.
        /// </summary>
        public ServerFaultEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("server_fault")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same layout as ReconnectEvent; passes "third_party_fault".
    /// </summary>
    public class ThirdPartyFaultEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        public string additional_data;

        public ThirdPartyFaultEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("third_party_fault")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same layout as ReconnectEvent; passes "other".
    /// </summary>
    public class OtherEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        public string additional_data;

        public OtherEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("other")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Same layout as ReconnectEvent, including the error fields; passes "api_request_time".
    /// </summary>
    public class ApiRequestTimeEvent: ESEventBase
    {
        public string time_elapsed_ms;

        public string unix_time;

        public string error_id;

        public string error_description;

        public string request_endpoint;

        public string additional_data;

        /// <summary>
        /// Takes the same six arguments in the same order as the fault events; error values passed
        /// as null stay null.
        /// </summary>
        public ApiRequestTimeEvent(object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData):base("api_request_time")
        {
            time_elapsed_ms = timeElapsedMs == null ? null : Convert.ToString(timeElapsedMs, CultureInfo.InvariantCulture);
            unix_time = unixTime == null ? null : Convert.ToString(unixTime, CultureInfo.InvariantCulture);
            error_id = errorId == null ? null : Convert.ToString(errorId, CultureInfo.InvariantCulture);
            error_description = errorDescription == null ? null : Convert.ToString(errorDescription, CultureInfo.InvariantCulture);
            request_endpoint = requestEndpoint == null ? null : Convert.ToString(requestEndpoint, CultureInfo.InvariantCulture);
            additional_data = additionalData == null ? null : Convert.ToString(additionalData, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Has no fields of its own; the base string is all it adds. The parameterless collectibles
    /// classes that follow come in success and failed pairs whose strings differ only in the final
    /// suffix.
    /// </summary>
    public class CollectiblesChestPopupImpressionSuccessEvent: ESEventBase
    {
        public CollectiblesChestPopupImpressionSuccessEvent():base("collectibles_chest_popup_impression_success")
        {
        }
    }

    /// <summary>
    /// The failed counterpart of the class above; the two strings differ only in "_success" versus
    /// "_failed".
    /// </summary>
    public class CollectiblesChestPopupImpressionFailedEvent: ESEventBase
    {
        public CollectiblesChestPopupImpressionFailedEvent():base("collectibles_chest_popup_impression_failed")
        {
        }
    }

    /// <summary>
    /// A field-less pair for the open feature strings.
    /// </summary>
    public class CollectiblesOpenFeatureSuccessEvent: ESEventBase
    {
        public CollectiblesOpenFeatureSuccessEvent():base("collectibles_open_feature_success")
        {
        }
    }

    public class CollectiblesOpenFeatureFailedEvent: ESEventBase
    {
        public CollectiblesOpenFeatureFailedEvent():base("collectibles_open_feature_failed")
        {
        }
    }

    public class CollectiblesLocationImpressionSuccessEvent: ESEventBase
    {
        public CollectiblesLocationImpressionSuccessEvent():base("collectibles_location_impression_success")
        {
        }
    }

    public class CollectiblesLocationImpressionFailedEvent: ESEventBase
    {
        public CollectiblesLocationImpressionFailedEvent():base("collectibles_location_impression_failed")
        {
        }
    }

    /// <summary>
    /// The "_i_" segment in its string sets it apart from
    /// CollectiblesLocationImpressionSuccessEvent.
    /// </summary>
    public class CollectiblesLocationImpressionISuccessEvent: ESEventBase
    {
        public CollectiblesLocationImpressionISuccessEvent():base("collectibles_location_impression_i_success")
        {
        }
    }

    /// <summary>
    /// The failed counterpart of CollectiblesLocationImpressionISuccessEvent, keeping the "_i_"
    /// segment.
    /// </summary>
    public class CollectiblesLocationImpressionIFailedEvent: ESEventBase
    {
        public CollectiblesLocationImpressionIFailedEvent():base("collectibles_location_impression_i_failed")
        {
        }
    }

    /// <summary>
    /// A field-less pair for the video group strings.
    /// </summary>
    public class CollectiblesVideoGroupImpressionSuccessEvent: ESEventBase
    {
        public CollectiblesVideoGroupImpressionSuccessEvent():base("collectibles_video_group_impression_success")
        {
        }
    }

    public class CollectiblesVideoGroupImpressionFailedEvent: ESEventBase
    {
        public CollectiblesVideoGroupImpressionFailedEvent():base("collectibles_video_group_impression_failed")
        {
        }
    }

    /// <summary>
    /// A field-less pair for the star converter strings.
    /// </summary>
    public class CollectiblesStarConverterImpressionSuccessEvent: ESEventBase
    {
        public CollectiblesStarConverterImpressionSuccessEvent():base("collectibles_star_converter_impression_success")
        {
        }
    }

    public class CollectiblesStarConverterImpressionFailedEvent: ESEventBase
    {
        public CollectiblesStarConverterImpressionFailedEvent():base("collectibles_star_converter_impression_failed")
        {
        }
    }

    /// <summary>
    /// A field-less pair for the learn more strings, and the last of the parameterless collectibles
    /// events.
    /// </summary>
    public class CollectiblesLearnMoreImpressionSuccessEvent: ESEventBase
    {
        public CollectiblesLearnMoreImpressionSuccessEvent():base("collectibles_learn_more_impression_success")
        {
        }
    }

    public class CollectiblesLearnMoreImpressionFailedEvent: ESEventBase
    {
        public CollectiblesLearnMoreImpressionFailedEvent():base("collectibles_learn_more_impression_failed")
        {
        }
    }

    /// <summary>
    /// Carries two click counts, stored as strings like every other field here.
    /// </summary>
    public class CollectiblesChestPopupCloseImpressionEvent: ESEventBase
    {
        public string next_button_click_count;

        public string skip_button_click_count;

        /// <summary>
        /// For example, the ints 3 and 0 give "3" and "0"; passing null for either leaves that
        /// field null rather than "0".
        /// </summary>
        public CollectiblesChestPopupCloseImpressionEvent(object nextButtonClickCount, object skipButtonClickCount):base("collectibles_chest_popup_close_impression")
        {
            next_button_click_count = nextButtonClickCount == null ? null : Convert.ToString(nextButtonClickCount, CultureInfo.InvariantCulture);
            skip_button_click_count = skipButtonClickCount == null ? null : Convert.ToString(skipButtonClickCount, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The success and failed conversion events share the single option_id field and differ only in
    /// the base string.
    /// </summary>
    public class CollectiblesConversionSuccessEvent: ESEventBase
    {
        public string option_id;

        /// <summary>
        /// An int option id of 7 is stored as "7".
        /// </summary>
        public CollectiblesConversionSuccessEvent(object optionId):base("collectibles_conversion_success")
        {
            option_id = optionId == null ? null : Convert.ToString(optionId, CultureInfo.InvariantCulture);
        }
    }

    public class CollectiblesConversionFailedEvent: ESEventBase
    {
        public string option_id;

        public CollectiblesConversionFailedEvent(object optionId):base("collectibles_conversion_failed")
        {
            option_id = optionId == null ? null : Convert.ToString(optionId, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Has four string fields; passes "collectibles_chest_message_received".
    /// </summary>
    public class CollectiblesChestMessageReceivedEvent: ESEventBase
    {
        public string request_id;

        public string card_package_id;

        public string card_ids;

        public string message_trigger_type;

        public CollectiblesChestMessageReceivedEvent(object requestId, object cardPackageId, object cardIds, object messageTriggerType):base("collectibles_chest_message_received")
        {
            request_id = requestId == null ? null : Convert.ToString(requestId, CultureInfo.InvariantCulture);
            card_package_id = cardPackageId == null ? null : Convert.ToString(cardPackageId, CultureInfo.InvariantCulture);
            // A string passed here is kept as it is. A collection such as an int[] would be stored
            // as its type name "System.Int32[]", because arrays have no formatting of their own
            // and Convert falls back to ToString().
            card_ids = cardIds == null ? null : Convert.ToString(cardIds, CultureInfo.InvariantCulture);
            message_trigger_type = messageTriggerType == null ? null : Convert.ToString(messageTriggerType, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Its six string fields follow the same order as the constructor parameters and as the
    /// OuterWedgeId to TransactionId constants.
    /// </summary>
    public class SuperBonusUserSpinEvent: ESEventBase
    {
        public string outer_wedge_id;

        public string inner_wedge_id;

        public string play_type;

        public string coins;

        public string respin_count;

        public string transaction_id;

        /// <summary>
        /// The parameter coins shares its name with a field, unlike the others, whose camelCase
        /// parameters differ from the snake_case fields.
        /// </summary>
        public SuperBonusUserSpinEvent(object outerWedgeId, object innerWedgeId, object playType, object coins, object respinCount, object transactionId):base("super_bonus_user_spin")
        {
            outer_wedge_id = outerWedgeId == null ? null : Convert.ToString(outerWedgeId, CultureInfo.InvariantCulture);
            inner_wedge_id = innerWedgeId == null ? null : Convert.ToString(innerWedgeId, CultureInfo.InvariantCulture);
            play_type = playType == null ? null : Convert.ToString(playType, CultureInfo.InvariantCulture);
            // The "this." prefix is required here: the parameter coins hides the field, so without
            // it the parameter would be assigned to itself and the field would stay null.
            this.coins = coins == null ? null : Convert.ToString(coins, CultureInfo.InvariantCulture);
            respin_count = respinCount == null ? null : Convert.ToString(respinCount, CultureInfo.InvariantCulture);
            // A numeric transaction id such as 42L is stored as "42".
            transaction_id = transactionId == null ? null : Convert.ToString(transactionId, CultureInfo.InvariantCulture);
        }
    }
}
