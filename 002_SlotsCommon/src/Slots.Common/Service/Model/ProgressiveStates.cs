/*
 * Data object for an AMF-serialized progressive response: the RpcObject attribute ties it to a
 * remote class name, and its properties carry active flags, progress, id, checkpoints, prize pool
 * and size.
 */
using FluorineFx;
using FluorineFx.AMF3;
using FluorineFx.Mapping;
using FluorineFx.Net;
using FluorineFx.Messaging.Api.Service;

namespace Slots.Common.Plugin.Model
{
    [RpcObject("com.telrania.casino.videoslots.messages.ProgressiveResponse")]
    public class ProgressiveStates
    {
        public bool active { get; set; }
        public bool isActive { get; set; }
        public int currentProgress { get; set; }
        public int id { get; set; }
        public object checkpoints { get; set; }
        public double coinsPrizePool { get; set; }
        public int progressiveSize { get; set; }
    }
}
