/*
 * Records Android login tracking data under "login_tracking_android". The constructor takes eleven
 * untyped arguments and copies each, in order, into its matching snake_case field. Each value is
 * converted with the invariant culture, so numbers and dates are formatted the same on every
 * device. A null argument leaves its field null, where Convert.ToString would have given an empty
 * string. The first eight fields match those in the iOS and Windows login events; only the
 * trailing device identifier fields differ.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LoginTrackingAndroidEvent : global::EventStreaming.ESEventBase
	{
		public string funnel_id;
		public string link_type;
		public string link;
		public string credential_type;
		public string credential_value;
		public string carrier;
		public string user_agent;
		public string appsflyer_id;
		public string id_android;
		public string advertising_id;
		public string build_serial;
		
		
		
		public LoginTrackingAndroidEvent(
			object funnelId, 
			object linkType, 
			object link, 
			object credentialType, 
			object credentialValue, 
			object carrier, 
			object userAgent, 
			object appsflyerId, 
			object idAndroid, 
			object advertisingId, 
			object buildSerial) 
		: base("login_tracking_android")
		{
			// Every parameter is typed object, so swapping two arguments at a call site still
			// compiles and silently files the values under the wrong fields.
			funnel_id = funnelId != null ? System.Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
			link_type = linkType != null ? System.Convert.ToString(linkType, CultureInfo.InvariantCulture) : null;
			this.link = link != null ? System.Convert.ToString(link, CultureInfo.InvariantCulture) : null;
			credential_type = credentialType != null ? System.Convert.ToString(credentialType, CultureInfo.InvariantCulture) : null;
			credential_value = credentialValue != null ? System.Convert.ToString(credentialValue, CultureInfo.InvariantCulture) : null;
			this.carrier = carrier != null ? System.Convert.ToString(carrier, CultureInfo.InvariantCulture) : null;
			user_agent = userAgent != null ? System.Convert.ToString(userAgent, CultureInfo.InvariantCulture) : null;
			appsflyer_id = appsflyerId != null ? System.Convert.ToString(appsflyerId, CultureInfo.InvariantCulture) : null;
			id_android = idAndroid != null ? System.Convert.ToString(idAndroid, CultureInfo.InvariantCulture) : null;
			advertising_id = advertisingId != null ? System.Convert.ToString(advertisingId, CultureInfo.InvariantCulture) : null;
			build_serial = buildSerial != null ? System.Convert.ToString(buildSerial, CultureInfo.InvariantCulture) : null;
		}
	}
}
