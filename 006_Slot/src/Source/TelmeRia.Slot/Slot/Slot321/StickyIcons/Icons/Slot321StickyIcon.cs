/*
 * Wraps a sticky icon scene object and drives its look by posting named events to its state
 * machine, with jackpot states going to the child "jp" node. The two async transitions post their
 * event and then wait for the length of the matching animation on the frame pulse, so awaiting
 * them tracks the visual end. SetPrice writes to every "coin_txt" text node and mirrors the value
 * in Price. InitializeComponents must run before the state and price methods, since it sets the
 * node they all use.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot321.StickyIcons.Icons
{
    [SlotResource("slot/stickyicon/scene.object")]
    [NotUniquePerMoment(70)]
    public class Slot321StickyIcon : UiControl, IMovableIcon, IDisposable
    {
        public const string PriceTextName = "coin_txt";
        public const string JackpotNode = "jp";

        private ControlNode _controlNode;

        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public double Price { get; set; }

        public Slot321StickyIcon(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The scene object is cast directly, so if it is not a ControlNode this throws
            // InvalidCastException during initialization.
            _controlNode = (ControlNode)_sceneObject;
        }

        /// <summary>
        /// Resets both the root and the jackpot child to "default" and blanks the text through
        /// SetPrice(0), so a reused icon shows neither an old jackpot state nor an old amount.
        /// </summary>
        public void ResetToDefault()
        {
            _controlNode.PostStateMachineEvent("default");
            _controlNode.FindById<ControlNode>(JackpotNode).PostStateMachineEvent("default");
            SetPrice(0);
        }

        public void ToIdle()
        {
            _controlNode.PostStateMachineEvent("idle");
        }

        public void ToJackpotState(string state)
        {
            _controlNode.FindById<ControlNode>(JackpotNode).PostStateMachineEvent(state);
        }

        public void ToCollect()
        {
            _controlNode.PostStateMachineEvent("transition_fall");
        }

        public void ToGreyState()
        {
            _controlNode.PostStateMachineEvent("fallen");
        }

        public Task ToAppearAsync(CancellationToken token)
        {
            _controlNode.PostStateMachineEvent("transition");
            // The wait is the "transition" animation duration truncated to whole milliseconds, for
            // example 733.9 ms becomes 733. The token is passed only to the wait.
            return GameTimer.Wait((int)_controlNode.GetAnimation("transition").DurationInMilliseconds, FramePulse, token);
        }

        public Task ToDisappearAsync(CancellationToken token)
        {
            _controlNode.PostStateMachineEvent("transition_out");
            return GameTimer.Wait((int)_controlNode.GetAnimation("transition_out").DurationInMilliseconds, FramePulse, token);
        }

        public void SetPrice(long price)
        {
            // Zero or negative prices blank the text instead of showing "0", and positive ones are
            // shortened. The long is then stored in the double Price property.
            _controlNode.FindAllById<AbstractTextRendererNode>(PriceTextName).ForEach(x => x.TextRenderer.Text = price > 0 ? price.ToShortenedString() : string.Empty);
            Price = price;
        }
    }
}
