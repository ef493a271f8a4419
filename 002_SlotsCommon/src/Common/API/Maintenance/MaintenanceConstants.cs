/*
 * Pairs HTTP 412 PreconditionFailed with a fixed description string, both as compile-time
 * constants.
 */
using System.Net;

namespace Slots.Common.API.Maintenance {
  public static class MaintenanceConstants {
    public const HttpStatusCode ErrorCode = HttpStatusCode.PreconditionFailed;
    public const string Description = "SYSTEM_MAINTENANCE";
  }
}
