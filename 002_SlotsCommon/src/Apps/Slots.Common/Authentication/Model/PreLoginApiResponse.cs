using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Authentication.Model
{
    /// <summary>
    /// Response to PreLoginApiRequest (contains coins and 'in' flow type)
    /// </summary>
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.responses.PreLoginResultResponse")]
    public class PreLoginApiResponse : BaseResponse
    {
        public long coins { get; set; }
        public PreLoginFlow loginMode { get; set; }
    }
}
