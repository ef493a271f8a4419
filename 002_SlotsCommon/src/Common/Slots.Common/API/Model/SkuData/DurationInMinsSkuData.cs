/*
 * Base payload holding a duration in whole minutes, stored as an int.
 */
namespace Slots.Common.API.Model.SkuData
{
    public class DurationInMinsSkuData
    {
        public int DurationInMins { get; set; }
    }
}
