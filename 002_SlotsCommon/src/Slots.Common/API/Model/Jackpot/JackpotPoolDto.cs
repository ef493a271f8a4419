/*
 * One jackpot pool's id with its prize and end prize values.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotPoolDto
    {
        public long pool_id;
        public double prize;
        public double end_prize;
    }
}
