using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// The sticky wild a sticky wild scatter of slot 311 leaves on the reels: it plays its win, then stays as a wild.
    /// </summary>
    [SlotResource("slot/sticky_wild.object")]
    [NotUniquePerMoment(15)]
    public class Slot311StickyWildControl : UiControl
    {
        private const string WinState = "win";
        private const string WildState = "wild";
        private const string HideState = "hide";

        public Slot311StickyWildControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task SetWinAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(WinState, token);
        }

        public void SetWild()
        {
            _sceneObject.PostStateMachineEvent(WildState);
        }

        /// <summary>Hides the sticky wild (a scatter landed under it).</summary>
        public void SetHide()
        {
            _sceneObject.PostStateMachineEvent(HideState);
        }
    }
}
