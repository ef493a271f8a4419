/*
 * Builds a config_source analytics event, storing the config type and source as invariant-culture
 * strings, or null when an argument is null, so the text does not vary with the device locale.
 */
namespace Slots.Common.Analytics.EventStreaming.Events
{
  public class ConfigSourceEvent : global::EventStreaming.ESEventBase
  {
    public string config_type;
    public string config_source;

    public ConfigSourceEvent(object configType, object configSource) : base("config_source")
    {
      this.config_type = configType != null ? System.Convert.ToString(configType, System.Globalization.CultureInfo.InvariantCulture) : null;
      config_source = configSource != null ? System.Convert.ToString(configSource, System.Globalization.CultureInfo.InvariantCulture) : null;
    }
  }
}
