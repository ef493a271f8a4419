/*
 * Request body with one public long field, giftsToken.
 */
namespace Slots.Common.API.Model.InfinityChallenge
{
    public class InfinityChallengeSendGiftRequest
    {
        public long giftsToken;
    }
}
