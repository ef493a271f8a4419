/*
 * Records Windows login tracking data under "login_tracking_windows", mapping nine object
 * arguments in order onto nine string fields. Each non-null argument is converted with the
 * invariant culture, and a null one leaves its field null. The event shares its first eight fields
 * with the Android and iOS login events and adds package_specific_token as its only
 * platform-specific field.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class LoginTrackingWindowsEvent : global::EventStreaming.ESEventBase
	{
		public string funnel_id;
		public string link_type;
		public string link;
		public string credential_type;
		public string credential_value;
		public string carrier;
		public string user_agent;
		public string appsflyer_id;
		public string package_specific_token;
		
		
		
		public LoginTrackingWindowsEvent(
			object funnelId, 
			object linkType, 
			object link, 
			object credentialType, 
			object credentialValue, 
			object carrier, 
			object userAgent, 
			object appsflyerId, 
			object packageSpecificToken) 
		: base("login_tracking_windows")
		{
			// A decimal argument such as 3.75m is written as "3.75" whatever the device culture,
			// because the conversion uses the invariant culture.
			funnel_id = funnelId != null ? System.Convert.ToString(funnelId, CultureInfo.InvariantCulture) : null;
			link_type = linkType != null ? System.Convert.ToString(linkType, CultureInfo.InvariantCulture) : null;
			this.link = link != null ? System.Convert.ToString(link, CultureInfo.InvariantCulture) : null;
			credential_type = credentialType != null ? System.Convert.ToString(credentialType, CultureInfo.InvariantCulture) : null;
			credential_value = credentialValue != null ? System.Convert.ToString(credentialValue, CultureInfo.InvariantCulture) : null;
			this.carrier = carrier != null ? System.Convert.ToString(carrier, CultureInfo.InvariantCulture) : null;
			user_agent = userAgent != null ? System.Convert.ToString(userAgent, CultureInfo.InvariantCulture) : null;
			appsflyer_id = appsflyerId != null ? System.Convert.ToString(appsflyerId, CultureInfo.InvariantCulture) : null;
			package_specific_token = packageSpecificToken != null ? System.Convert.ToString(packageSpecificToken, CultureInfo.InvariantCulture) : null;
		}
	}
}
