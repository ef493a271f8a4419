/*
 * Pairs a listed contest with the user's rank and a long prize.
 */
namespace Slots.Common.API.Model.Contests
{
    public class ContestUserListResponse
    {
        public ContestListEntity ContestListEntity { get; set; }
        public int Rank { get; set; }
        public long Prize { get; set; }
    }
}
