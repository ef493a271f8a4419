/*
 * Request holding a game id in a lowercase public field.
 */
namespace Slots.Common.API.Model.ActivityChallenge
{
    public class ActivityChallengeTypeRequest
    {
        public string gameId;
    }
}
