/*
 * Named integer timeouts: None is -1, and each other constant equals the seconds in its name.
 */
namespace Slots.Common.API.Model {
  public static class ResponseCacheTimeOut {
    public const int None = -1;
    public const int FiveSec = 5;
    public const int FifteenSec = 15;
  }
}
