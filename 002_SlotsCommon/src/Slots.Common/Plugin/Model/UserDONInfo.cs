/*
 * Balance and list of int cards, received inside UserDonResponse under its remote type name.
 */
using System.Collections.Generic;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.messages.helpers.don.UserDONInfo")]
    public class UserDONInfo
    {
        public long balance { get; set; }
        public List<int> cards { get; set; }
    }
}
