/*
 * Stages of a feature's availability, each tagged with its upper-case Value string.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Lobby.Model.UserInfo
{
    public enum FeatureStatus
    {
        [Value("CLOSED")]
        Closed = 0,
        [Value("ALLOWED")]
        Allowed = 1,
        [Value("ACTIVATED")]
        Activated = 2,
    }
}
