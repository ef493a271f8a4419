/*
 * Jackpot request carrying a list of total bet amounts as doubles.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class EligibleTotalBetsRequest
    {
        public double[] bets;
    }
}
