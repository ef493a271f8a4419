/*
 * Features of one scatter mini-game option: free spins and their multiplier, the bet and
 * progressive multipliers, a bonus flag, and an id.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.ScatterMiniGameFeatures")]
    public class ScatterMiniGameFeatures
    {
        public double progressiveMultiplier { get; set; }
        public int id { get; set; }
        public int freeSpinsMultiplier { get; set; }
        public int freeSpins { get; set; }
        public bool bonus { get; set; }
        public int betMultiplier { get; set; }
    }

}
