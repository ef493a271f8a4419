/*
 * Request body carrying a single transaction key field, tranKey.
 */
namespace Slots.Common.API.Model.Advertising
{
    public class AdvertisingRewardConfigRequest
    {
        public string tranKey;
    }
}
