/*
 * Aggregate jackpot payload that bundles recent winners, top winners, live jackpot pools, static
 * configuration data and a timestamp.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotsDto
    {
        public JackpotWinnerDto[] winners;
        public JackpotTopWinners[] top_Winners;
        public JackpotDto[] jackpots;
        public JackpotStaticDataDto static_data;
        public long timestamp;
    }

    public class JackpotTopWinners
    {
        public string first_name;
        public string user_sn_id;
    }
}
