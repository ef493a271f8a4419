/*
 * Message data for a finished ad view: transaction key and strategy name.
 */
namespace Slots.Common.API.Model.Advertising.Messaging
{
    public class AdvertisingViewFinishedModel
    {
        public string TranKey { get; set; }
        public string AdvertisingStrategy { get; set; }
    }
}
