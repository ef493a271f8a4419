/*
 * Carries a list of raw prize pools from the API response, a stack trace string, and an optional
 * extra data object that defaults to null.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SocialJackpot.Response;

namespace Slots.Common.Machines.SocialJackpot
{
    public class SjPrizePoolCheckEvent
    {
        public IList<SocialJackpotPrizePool> Pools { get; }
        public string StackTrace { get; }
        public object DataObj { get; }

        public SjPrizePoolCheckEvent(IList<SocialJackpotPrizePool> pools, string stackTrace, object dataObj = null)
        {
            Pools = pools;
            StackTrace = stackTrace;
            DataObj = dataObj;
        }
    }
}
