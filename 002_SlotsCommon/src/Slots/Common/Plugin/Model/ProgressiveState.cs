/*
 * Progressive state: two activity flags (active and isActive), the current progress, an id, the
 * total size, a coins prize pool, and its checkpoints as ProgressiveCheckpoint entries.
 */
using System.Collections.Generic;
using FluorineFx.Configuration;
using FluorineFx.IO;
using FluorineFx.Mapping;
namespace Slots.Common.Plugin.Model
{
   [RpcObject("com.telrania.casino.videoslots.messages.ProgressiveResponse")]
    public class ProgressiveState
    {
        public bool active { get; set; }
        public bool isActive { get; set; }
        public int currentProgress { get; set; }
        public int id { get; set; }
        public List<ProgressiveCheckpoint> checkpoints { get; set; }
        public double coinsPrizePool { get; set; }
        public int progressiveSize { get; set; }
    }
}
