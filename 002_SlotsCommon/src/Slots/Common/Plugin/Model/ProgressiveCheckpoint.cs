/*
 * One checkpoint of a progressive, placed at an integer coordinate, with its value and win type
 * kept as strings.
 */
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
    [RpcObject("com.telrania.casino.videoslots.messages.CheckpointResponse")]
    public class ProgressiveCheckpoint
    {
        public int coordinate { get; set; }
        public string value { get; set; }
        public string winType { get; set; }
    }
}
