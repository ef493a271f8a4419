/*
 * Request body carrying only a transaction key string, tranKey.
 */
namespace Slots.Common.API.Model.Advertising
{
    public class AdvertisingGrantRewardRequest
    {
        public string tranKey { get; set; }
    }
}
