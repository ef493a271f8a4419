/*
 * Records an in-app email click, storing target as an invariant-culture string, or null when no
 * target is given.
 */
using System.Globalization;

namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class EmailInappClickEvent : global::EventStreaming.ESEventBase
	{
		public string target;
		
		
		
		public EmailInappClickEvent(
			object target) 
		: base("email_inapp_click")
		{
			this.target = target != null ? System.Convert.ToString(target, CultureInfo.InvariantCulture) : null;
		}
	}
}
