/*
 * Builds a notification_tracking analytics event, turning the type, value and additional data into
 * invariant-culture strings, each left null when its argument is null.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class NotificationTrackingEvent : global::EventStreaming.ESEventBase
  {
    public string type;
    public string value;
    public string additional_data;

    /// <summary>
    /// The parameters type and value share names with their fields, so the body needs "this." for
    /// them. additionalData differs from its field name and needs none.
    /// </summary>
    public NotificationTrackingEvent(object type, object value, object additionalData) : base("notification_tracking")
    {
      this.type = type != null ? System.Convert.ToString(type, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.value = value != null ? System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : null;
      additional_data = additionalData != null ? System.Convert.ToString(additionalData, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
