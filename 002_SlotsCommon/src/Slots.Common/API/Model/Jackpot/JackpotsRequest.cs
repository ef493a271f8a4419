/*
 * Jackpot query flags that choose which sections to include, plus a nullable machine id.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotsRequest
    {
        public bool include_winners;
        public bool include_static_data;
        public bool include_top_winners;
        public int? machine_id;
    }
}
