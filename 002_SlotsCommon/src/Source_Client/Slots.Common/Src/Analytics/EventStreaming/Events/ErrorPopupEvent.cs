/*
 * Builds an error_popup analytics event from eight loosely typed arguments. Each argument becomes
 * a string field. A null argument leaves its field null; any other goes through Convert.ToString
 * with the invariant culture, so numbers keep a dot decimal separator whatever the device locale.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class ErrorPopupEvent : global::EventStreaming.ESEventBase
  {
    public string popup_type;
    public string time_elapsed_ms;
    public string unix_time;
    public string error_id;
    public string error_description;
    public string request_endpoint;
    public string additional_data;
    public string silent;

    /// <summary>
    /// The arguments are typed as object so callers can pass numbers, flags or text. Because all
    /// eight share one type, the compiler cannot catch two swapped arguments; the order of this
    /// list is the only guard.
    /// </summary>
    public ErrorPopupEvent(object popupType, object timeElapsedMs, object unixTime, object errorId, object errorDescription, object requestEndpoint, object additionalData, object silent) : base("error_popup")
    {
      this.popup_type = popupType != null ? System.Convert.ToString(popupType, System.Globalization.CultureInfo.InvariantCulture) : null;
      // For example, a long 1500 is stored as "1500" and a bool true as "True".
      this.time_elapsed_ms = timeElapsedMs != null ? System.Convert.ToString(timeElapsedMs, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.unix_time = unixTime != null ? System.Convert.ToString(unixTime, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error_id = errorId != null ? System.Convert.ToString(errorId, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.error_description = errorDescription != null ? System.Convert.ToString(errorDescription, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.request_endpoint = requestEndpoint != null ? System.Convert.ToString(requestEndpoint, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.additional_data = additionalData != null ? System.Convert.ToString(additionalData, System.Globalization.CultureInfo.InvariantCulture) : null;
      this.silent = silent != null ? System.Convert.ToString(silent, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
