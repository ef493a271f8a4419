/*
 * Carries level, balance and experience alongside the available-merge count and two flags that say
 * whether to show that count and the merge details.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Authentication.Model
{
    /// <summary>
    /// Response to GetMergeInfoApiRequest (contains info about merge availability)
    /// </summary>
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.responses.GetMergeInfoResponse")]
    public class GetMergeInfoApiResponse : BaseResponse
    {
        public int level { get; set; }
        public double balance { get; set; }
        public double experience { get; set; }
        public int availableMerges { get; set; }
        public bool displayAvailableMerges { get; set; }
        public bool displayMergeInfo { get; set; }
    }
}
