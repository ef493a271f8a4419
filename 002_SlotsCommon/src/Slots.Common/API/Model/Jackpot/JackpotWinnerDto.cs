/*
 * One jackpot win record with the winner's ids and names, the machine id, the pool name and a
 * timestamp.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotWinnerDto
    {
        public string user_id;
        public string user_sn_id;
        public string first_name;
        public string last_name;
        public int machine_id;
        public string pool_name;
        public long timestamp;
    }
}
