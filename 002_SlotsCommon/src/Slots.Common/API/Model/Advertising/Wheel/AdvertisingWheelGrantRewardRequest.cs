/*
 * Request holding only a tranKey string, with no constructor or attributes.
 */
namespace Slots.Common.API.Model.Advertising.Wheel
{
    public class AdvertisingWheelGrantRewardRequest
    {
        public string tranKey { get; set; }
    }
}
