/*
 * Static jackpot configuration. It lists jackpots, each with machines whose eligibility screens
 * map a level range to bet lists, and with pools that carry a minimum bet and an order.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class JackpotStaticDataDto
    {
        public JackpotInfoDto[] jackpots_info;

        /// <summary>
        /// Reads jackpots_info but replaces a null array with an empty one and stores it, so
        /// callers can iterate without null checks. Later reads return that same stored array.
        /// </summary>
        public JackpotInfoDto[] JackpotsInfo => jackpots_info?? (jackpots_info = new JackpotInfoDto[0]);
    }

    public class JackpotInfoDto
    {
        public long jackpot_id;
        public string name;
        public JackpotMachineInfoDto[] machines_info;
        public JackpotPoolInfoDto[] pools_info;

        /// <summary>
        /// Uses the same null-to-empty pattern as JackpotsInfo for machines_info and pools_info, so
        /// reading the property writes the field.
        /// </summary>
        public JackpotMachineInfoDto[] MachinesInfo => machines_info?? (machines_info = new JackpotMachineInfoDto[0]);
        public JackpotPoolInfoDto[] PoolsInfo => pools_info?? (pools_info = new JackpotPoolInfoDto[0]);
    }

    public class JackpotMachineInfoDto
    {
        public int machine_id;
        public JackpotEligibilityScreenDto[] eligibility_screens;
    }

    public class JackpotEligibilityScreenDto
    {
        public int from_level;
        public int to_level;
        public double[] bets;
    }

    public class JackpotPoolInfoDto
    {
        public long pool_id;
        public string pool_name;
        public double min_bet_amount;
        public int pool_order;
    }
}
