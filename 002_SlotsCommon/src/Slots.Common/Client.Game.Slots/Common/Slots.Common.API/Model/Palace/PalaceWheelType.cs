/*
 * Palace wheel types, each mapped through its Value attribute to a lowercase string, with Unknown
 * as 0.
 */
using Monosyne.Ext;
namespace Slots.Common.API.Model.Palace
{
    public enum PalaceWheelType
    {
        [Value( "undefined" )]
        Unknown = 0,
        [Value( "palace" )]
        Palace = 1
    }
}
