/*
 * A sticky icon control that shows a coin value and plays "win", "anim" and "idle" states by
 * posting events to its state machine. The async variants post the event and then wait out the
 * matching animation on the frame timer. InitializeComponents must run before any state or value
 * call, because it resolves the node and the text fields those calls use.
 */
using System.Collections.Generic;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky
{
    [NotUniquePerMoment(50)]
    [DynamicSlotResource("game409/slot/sticky_icons/{tag}.object")]
    public class Slot409StickyIconUiControl : UiControl, IMovableIcon
    {
        private IReadOnlyList<BitmapTextNode> _coin_txt;
        private ControlNode _node;

        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }
        public double CoinsValue { get; private set; }
        
        private IconIndex _iconIndex;
        /// <summary>
        /// Setting the index also moves CurrentPosition to the matching point, so the two never
        /// disagree.
        /// </summary>
        public IconIndex IconIndex
        {
            get => _iconIndex;
            set
            {
                _iconIndex = value;
                CurrentPosition = value.AsPoint();
            }
        }

        public Slot409StickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void Win()
        {
            _node.PostStateMachineEvent("win");
        }

        /// <summary>
        /// The wait is the length of the "win" animation plus 100 ms, so a 900 ms animation
        /// completes after about 1000 ms.
        /// </summary>
        public Task WinAsync(CancellationToken token)
        {
            _node.PostStateMachineEvent("win");
            return GameTimer.Wait((int)_node.GetAnimation("win").DurationInMilliseconds + 100, FramePulse, token).WithCancellation(token);
        }

        public void Anim()
        {
            _node.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Unlike WinAsync, this waits exactly the length of the "anim" animation, with no extra
        /// margin.
        /// </summary>
        public Task AnimAsync(CancellationToken token)
        {
            _node.PostStateMachineEvent("anim");
            return GameTimer.Wait((int)_node.GetAnimation("anim").DurationInMilliseconds, FramePulse, token).WithCancellation(token);
        }

        public void Idle()
        {
            _node.PostStateMachineEvent("idle");
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // The scene object is cast straight to ControlNode, so the resource must have a
            // ControlNode at its root.
            _node = (ControlNode)_sceneObject;
            // Every node with the id "coin_txt" is collected, so SetValue can write the same text
            // to each of them.
            _coin_txt = _sceneObject.FindAllById<BitmapTextNode>("coin_txt");
        }

        /// <summary>
        /// The raw value is kept in CoinsValue before formatting, so callers read the unrounded
        /// amount and not the text shown.
        /// </summary>
        public void SetValue(double value)
        {
            CoinsValue = value;
            var txt = Format(value);
            _coin_txt.ForEach(x => x.TextRenderer.Text = txt);
        }
        
        private string Format(double value)
        {
            return value.ToShortenedString(3, 1);
        }
    }
}
