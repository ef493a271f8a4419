/*
 * Legions user statuses, each paired with an upper-case Value string.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Legions.Enums
{
    public enum LegionsUserStatus
    {
        [Value("DEFAULT")]
        Default,
        [Value("VIP")]
        Vip,
        [Value("CONSUL")]
        Consul
    }
}
