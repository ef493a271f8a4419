/*
 * A single settable long Duration. Its unit is not given.
 */
namespace Slots.Common.API.Model.SkuData
{
    public interface IDurationSkuData
    {
        long Duration { get; set; }
    }
}
