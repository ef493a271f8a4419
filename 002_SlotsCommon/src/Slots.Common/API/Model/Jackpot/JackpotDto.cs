/*
 * Jackpot snapshot holding its id and an array of pool prize entries.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotDto
    {
        public long jackpot_id;
        public JackpotPoolDto[] pools;
    }
}
