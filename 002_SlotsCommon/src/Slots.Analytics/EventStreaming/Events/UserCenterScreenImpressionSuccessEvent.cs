/*
 * A parameterless event whose only content is the "user_center_screen_impression_success" name
 * given to the base class.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
	public class UserCenterScreenImpressionSuccessEvent : global::EventStreaming.ESEventBase
	{
		public UserCenterScreenImpressionSuccessEvent() 
		: base("user_center_screen_impression_success")
		{
		}
	}
}
