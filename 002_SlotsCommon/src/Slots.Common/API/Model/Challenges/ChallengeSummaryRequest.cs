/*
 * Internal request that adds a public type string to AuthenticatedApiWithUnderlineRequest.
 */
namespace Slots.Common.API.Model.Challenges
{
    internal class ChallengeSummaryRequest : AuthenticatedApiWithUnderlineRequest
    {
        public string type;
    }
}
