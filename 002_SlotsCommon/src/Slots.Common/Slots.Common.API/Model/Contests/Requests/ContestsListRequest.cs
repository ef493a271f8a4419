/*
 * Internal request with a user level, game type ids and a flag for including closed contests.
 */
namespace Slots.Common.API.Model.Contests
{
    internal class ContestsListRequest
    {
        public int userLevel;
        public int[] gameTypeIds;
        public bool includeClosed;
    }
}
