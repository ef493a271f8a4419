/*
 * Confirm request holding custom_-prefixed transaction key and user id string fields.
 */
namespace Slots.Common.API.Model.Advertising.Common
{
    public class AdvertisingTransactionConfirmRequest
    {
        public string custom_tranKey;
        public string custom_userId;
    }
}
