/*
 * Mutable event whose only payload is a skip card count.
 */
namespace Slots.Common.Events.Challenges
{
    public class UserBoughtSkipCard
    {
        public int SkipCardCount { get; set; }
    }
}
