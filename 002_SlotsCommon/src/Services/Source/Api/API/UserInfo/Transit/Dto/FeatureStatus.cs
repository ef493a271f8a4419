/*
 * Names a feature's status. Closed is 0 and is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.UserInfo
{
    public enum FeatureStatus
    {
        [Value("CLOSED")]
        Closed,
        [Value("ALLOWED")]
        Allowed,
        [Value("ACTIVATED")]
        Activated
    }
}
