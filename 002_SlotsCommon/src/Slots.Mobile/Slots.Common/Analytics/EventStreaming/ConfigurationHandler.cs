/*
 * Builds the fixed event-stream configuration for a game session: a base record template, a table
 * of known event names with their field templates, and a send percentage for each event. Values
 * starting with '#' are placeholders that EventDtoFormer later fills from the event's own
 * arguments or from runtime values. All other values are sent as literals. Hand-written entries
 * are merged with entries generated from two enums, and an Android-only base field is then added.
 * The result is wrapped in an EventStreamConfiguration that EventStreamLogger shares among its
 * filter, DTO former and sender.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.DeviceInfo;
using IClientType = Slots.Common.DeviceInfo.ClientType;

namespace Slots.Common.Analytics.EventStreaming
{
	internal class ConfigurationHandler
	{
		public EventStreamConfiguration Configuration { get; private set; }

		public ConfigurationHandler(IGameSession gameSession)
		{
			// The returned platform string is not kept. The effect of this call is that a client
			// type outside GetPlatform's cases throws NotImplementedException before any
			// configuration is built.
			GetPlatform(gameSession.ClientType);
			// Every event entry carries "percent" as a string. EventInfoConfiguration parses that
			// value and strips it, so 100 means every event of that name passes EventFilter. A key
			// such as event_type set in an event entry overrides the same key in base_info,
			// because the event entry is applied to the record first.
			var config = new EventsConfigurationDto
			{
				base_url = @"http://estream.example/CL/",
				base_percent = 100,
				base_info = new Dictionary<string, string>
				{
					{ "event_type", "cs_mobile_logs" },
					{ "time_elapsed_ms", "#time_elapsed_ms" },
					{ "user_id", "#user_id" },
					{ "platform_type", "#platform_type" },
					{ "client_version", "#client_version" },
					{ "client_type", "#client_type" },
					{ "session_id", "#session_id" },
					{ "user_sn_id", "#user_sn_id" },
					{ "client_runtime_guid", "#client_runtime_guid" },
					{ "installation_guid", "#installation_guid" },
					{ "client_timestamp", "#client_timestamp" },
				},
				events = new Dictionary<string, Dictionary<string, string>>
				{
					{ "RECONNECTION", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "event_type", "RECONNECTION" },
						{ "event_group", "CLIENT_INSTRUMENTATION" },
						{ "event_sub_group", "RECONNECTION" },
					} },
					
					{ "SILENT_LOGIN", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "event_type", "SILENT_LOGIN" },
						{ "event_group", "CLIENT_INSTRUMENTATION" },
						{ "event_sub_group", "RECONNECTION" },
					} },

					{ "PAYMENT_PAGE_IMPRESSION_FAIL", new Dictionary<string, string>
					{
						{ "percent", "100" },
						{ "event_type", "PAYMENT_PAGE_IMPRESSION_FAIL" },
						{ "event_group", "CLIENT_INSTRUMENTATION" },
						{ "event_sub_group", "PAYMENTS" },
						{ "info", "#info" },
						{ "user_level", "#user_level" },
						{ "stacktrace", "#stacktrace" }
					} },

					{ "NoInternet", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "TimeOut", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "AmfParsingError", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "AmfBodyError", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "UnknownType", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "ContentIsNull", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "NoAmfFound", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" }
					} },
					{ "ServerError", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" },
						{ "ErrorCode", "#ErrorCode" },
						{ "ErrorDescription", "#ErrorDescription" }
					} },
					{ "ErrorMessage", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" },
						{ "ClientId", "#ClientId" },
						{ "Code", "#Code" },
						{ "CorrelationId", "#CorrelationId" },
						{ "FaultCode", "#FaultCode" },
						{ "FaultDetail", "#FaultDetail" },
						{ "FaultString", "#FaultString" },
						{ "MessageId", "#MessageId" },
						{ "Timestamp", "#Timestamp" }
					} },
					{ "ErrorResponse", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "Description", "#Description" },
						{ "Cause", "#Cause" },
						{ "Code", "#Code" }
					} },

					{ "CC_LIMIT_AD_TRACKING", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "event_group", "CLIENT_INSTRUMENTATION" },
						{ "event_sub_group", "LIMIT_AD_TRACKING" },
						{ "id_for_advertiser", "#id_for_advertiser" },
						{ "limit_ad_tracking", "#limit_ad_tracking" },
						{ "id_for_vendor", "#id_for_vendor" },
						{ "sdk_version", "#sdk_version" },
						{ "event_type", "CC_LIMIT_AD_TRACKING" },
					} },
					{ "CC_ANDROID_GCLID", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "event_type", "CC_ANDROID_GCLID" },
						{ "event_group", "CLIENT_INSTRUMENTATION" },
						{ "event_sub_group", "ANDROID_GCLID" },
						{ "gclid", "#gclid" },
						{ "id_for_advertiser", "#id_for_advertiser" },
						{ "limit_ad_tracking", "#limit_ad_tracking" },
						{ "referrer", "#referrer" },
						{ "product", "#product" },
						{ "did_launch_deep_link", "#did_launch_deep_link" },
						{ "sdk_version", "#sdk_version" },
					} },

					{ "MGAP_IMPRESSION_SUCCESS", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "info", "#info" }
					} },
					{ "MGAP_IMPRESSION_FAIL", new Dictionary<string, string>{
						{ "percent", "100" },
						{ "info", "#info" }
					} }
				}
			};


			// Union compares key/value pairs, and the values here are distinct dictionary
			// instances. An enum member named like an existing event key would therefore survive
			// as a second pair, and ToDictionary would throw ArgumentException, so enum names must
			// not repeat the keys above.
			config.events = config.events
			  .Union(GetGeneralEventsConfiguration(typeof(SocialNetEvents)))
			  .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

			// This is the same merge for the second enum, whose entries also carry
			// SBR_EventInfo.AdditionalParams on top of percent and info.
			config.events = config.events
		  .Union(GetGeneralEventsConfiguration(typeof(SBR_EventName), SBR_EventInfo.AdditionalParams))
		  .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

			// Only these four Android client types get the android_id placeholder in the base
			// template, so records from other platforms never include that field.
			if (gameSession.ClientType == IClientType.AndroidAmazon ||
				gameSession.ClientType == IClientType.AndroidAmazonStandalone ||
				gameSession.ClientType == IClientType.AndroidGoogle ||
				gameSession.ClientType == IClientType.AndroidGoogleStandalone)
			{
				config.base_info.Add("android_id", "#android_id");
			}

			Configuration = new EventStreamConfiguration(config);
		}

		/// <summary>
		/// Generates one entry per enum member, keyed by the member's name, each holding percent
		/// 100, an info placeholder and any additional parameters. For an enum with members A and B
		/// and additional params {x: "#x"}, A and B each map to {percent: 100, info: #info, x: #x}.
		/// </summary>
		public static Dictionary<string, Dictionary<string, string>> GetGeneralEventsConfiguration(System.Type enumType, Dictionary<string, string> additionalParams = null)
		{
			var result = new Dictionary<string, Dictionary<string, string>>();
			var pairs = new Dictionary<string, string>
			{ 
				{ "percent", "100" },
				{ "info", "#info" }
			};

			if (additionalParams != null)
			{
				foreach (var pair in additionalParams)
				{
					// Add throws ArgumentException if additionalParams repeats "percent", "info"
					// or any key already added.
					pairs.Add(pair.Key, pair.Value);
				}
			}

			foreach (var value in System.Enum.GetValues(enumType))
			{
				// Each member gets its own copy because EventInfoConfiguration removes "percent"
				// from the dictionary it is given. With a shared instance, every later entry would
				// lose its percent, which parses as 0, and EventFilter would drop those events.
				result.Add(value.ToString(), new Dictionary<string, string>(pairs));
			}

			return result;
		}

		/// <summary>
		/// Maps each supported client type to a short platform string, and the standalone and
		/// non-standalone variants map to the same value.
		/// </summary>
		private static string GetPlatform(IClientType clientType)
		{
			switch (clientType)
			{
				case IClientType.iPad:
				case IClientType.iPhone3GS:
				case IClientType.iPhone:
				case IClientType.iPadStandalone:
				case IClientType.iPhone3GSStandalone:
				case IClientType.iPhoneStandalone:
					return "ios";
				case IClientType.AndroidGoogle:
				case IClientType.AndroidGoogleStandalone:
					return "android";
				case IClientType.AndroidAmazon:
				case IClientType.AndroidAmazonStandalone:
					return "amazon";
				case IClientType.WindowsPhone:
				case IClientType.WindowsPhoneStandalone:
					return "wp8";
                case IClientType.Windows10Standalone:
                case IClientType.Windows10:
                    return "w10";
				default:
					throw new System.NotImplementedException("Platform not supported");
			}
		}
	}
}
