/*
 * Same shape as the prize pool check event, but it holds read-only prize pool models rather than
 * raw response pools. It also carries a stack trace string and an optional data object that
 * defaults to null.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SocialJackpot.Model;

namespace Slots.Common.Machines.SocialJackpot
{
    public class SjPrizePoolModelCheckEvent
    {
        public IReadOnlyList<SocialJackpotPrizePoolModel> Pools { get; }
        public string StackTrace { get; }
        public object DataObj { get; }

        public SjPrizePoolModelCheckEvent(IReadOnlyList<SocialJackpotPrizePoolModel> pools, string stackTrace, object dataObj = null)
        {
            Pools = pools;
            StackTrace = stackTrace;
            DataObj = dataObj;
        }
    }
}
