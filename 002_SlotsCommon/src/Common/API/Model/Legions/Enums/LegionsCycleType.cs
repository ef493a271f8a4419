/*
 * Cycle kinds tagged with upper-case strings; Unknown is 0, so an unset field reads as Unknown.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Legions.Enums
{
    public enum LegionsCycleType
    {
        [Value("UNKNOWN")]
        Unknown,
        [Value("JOINT")]
        Joint,
        [Value("RACE")]
        Race,
        [Value("DAILY")]
        Daily
    }
}
