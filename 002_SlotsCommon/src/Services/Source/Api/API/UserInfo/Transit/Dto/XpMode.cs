/*
 * Names the XP modes from 1 to 4. The default 0 matches no member.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.UserInfo
{
    public enum XpMode
    {
        Default = 1,
        Double = 2,
        Triple = 3,
        Quad = 4
    }
}
