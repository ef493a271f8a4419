/*
 * Holds a slot id and three caller-supplied delegates that add, remove, or asynchronously fetch
 * overlay nodes keyed by a string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.LobbyCustomization
{
    public class SlotModelV2
    {
        public int SlotId { get; set; }

        public Action<string, AbstractNode> AddOverlayAction { get; set; }
        public Action<string, AbstractNode> RemoveOverlayAction { get; set; }
        public Func<string, CancellationToken, Task<AbstractNode>> GetOverlayUiControlFunc { get; set; }
    }
}
