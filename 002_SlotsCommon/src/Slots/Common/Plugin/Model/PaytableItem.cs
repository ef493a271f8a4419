/*
 * Paytable row: an id and a name, with a list of integer prizes.
 */
using System.Collections.Generic;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.PaytableItem")]
    public class PaytableItem
    {
        public int id { get; set; }
        public string name { get; set; }
        public List<int> prizes { get; set; }
    }
}
