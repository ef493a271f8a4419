/*
 * Request body carrying a placement name and a tranKey, both set by the constructor and still
 * writable afterwards.
 */
namespace Slots.Common.API.Model.Advertising.Bonus
{
    public class RewardedVideoTransactionRequest
    {
        public RewardedVideoTransactionRequest(string placementName, string tranKey)
        {
            this.placementName = placementName;
            this.tranKey = tranKey;
        }

        public string placementName { get; set; }
        public string tranKey { get; set; }
    }
}
