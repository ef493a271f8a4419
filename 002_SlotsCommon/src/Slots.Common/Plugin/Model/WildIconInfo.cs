/*
 * Wild icon data from a spin. The quantity is untyped object, and draws per card stay a FluorineFx
 * IArrayCollection.
 */
using System.Collections.Generic;
using FluorineFx.IO;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.videoslots.messages.WildIconInfo")]
    public class WildIconInfo
    {
        public object wildIconQuantity { get; set; }
        public List<object> wildIds { get; set; }
        public IArrayCollection wildDrawsPerCard { get; set; }
    }
}
