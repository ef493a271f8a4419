/*
 * Authenticated request body holding an array of total bet values as doubles.
 */
namespace Slots.Common.API.Model.Jackpot
{
    public class LevelsEligibilityRequest : AuthenticatedRequestBase
    {
        public double[] totalBets;
    }
}
