/*
 * Names the target lane kinds. Default is 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum TargetLaneType
    {
        [Value("DEFAULT")] Default = 0,
        [Value("SWEET_PASS")] Sweet_Pass = 1,
    }
}
