/*
 * Per-game DON settings: an enabled flag, a minimum level, a name, and a multiplier kept as an
 * untyped object.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.messages.helpers.don.GameDONInfo")]
    public class GameDONInfo
    {
        public bool enabled { get; set; }
        public int minLevel { get; set; }
        public string name { get; set; }
        public object multiplier { get; set; }
    }
}
