/*
 * Advertising strategies tagged with strings. Unknown, with an empty string, is the zero default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Advertising.Messaging {
  public enum AdvertisingStrategy {
    [Value("")] Unknown,

    [Value("WHEEL")] Wheel,

    [Value("HOURLY")] Hourly,

    [Value("VLAD")] Vlad
  }
}
