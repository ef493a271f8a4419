/*
 * Holds the shared scene wiring and state-machine calls for the green, gold and red sticky icons.
 * InitializeComponents binds the root animation node and its label child. The subclasses build on
 * these two nodes. The subclasses supply ShowAsync. LandAsync, MultiplyAsync and PlayWinAnimAsync
 * post animation events. The value-update methods do nothing unless a subclass overrides them.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky
{
    public abstract class Slot390BaseStickyIcon : UiControl, ISlot390StickyIcon
    {
        private const string LabelId = "label";
        private const string LandAnimId = "land";
        private const string MultiplierId = "multiplier";

        protected ControlNode RootNode;
        protected ControlNode Label;
        protected ControlNode Anim;

        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }
        public int IconId { get; set; }

        public Slot390BaseStickyIcon(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // Anim and RootNode point to the same scene node. Label is looked up under it, so
            // subclasses must call this base method before finding their own children.
            Anim = (ControlNode)_sceneObject;
            RootNode = Anim;
            Label = RootNode.FindById<ControlNode>(LabelId);
        }

        public abstract Task ShowAsync(long value, CancellationToken token);

        public virtual async Task LandAsync(CancellationToken token)
        {
            // Resetting to "default" first lets the land animation restart even when the icon is
            // already idle.
            Anim.PostStateMachineEvent("default");
            await Anim.PostStateMachineEventAsync(LandAnimId, token).WithCancellation(token);
            Anim.PostStateMachineEvent("idle");
        }

        public virtual Task MultiplyAsync(CancellationToken token)
        {
            return Anim.PostStateMachineEventAsync(MultiplierId, token);
        }

        /// <summary>
        /// This completes at once for icons whose value never changes on screen.
        /// </summary>
        public virtual Task UpdateValueAsync(long value, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public virtual void UpdateValue(long value)
        {
        }

        public virtual Task PlayWinAnimAsync(CancellationToken token)
        {
            return Anim.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }
    }
}
