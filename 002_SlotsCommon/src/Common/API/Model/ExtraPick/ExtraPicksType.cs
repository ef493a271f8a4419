/*
 * How extra picks were obtained: free, purchased or accumulated; untagged, numbered 0 to 2.
 */
namespace Slots.Common.API.Model.ExtraPick
{
    public enum ExtraPicksType
    {
        FREE,
        PURCHASED,
        ACCUMULATED
    }
}
