using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot332.Wild.View
{
    public class Slot332TriggerIndicatorController
    {
        /// <summary>
        /// node
        /// </summary>
        private Lazy<ControlNode> _node;

        public Slot332TriggerIndicatorController(ISlotSceneProvider sceneProvider)
        {
            this._node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("trigger_indicator"));
        }

        public void Show(CancellationToken token)
        {
            this._node.Value.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            this._node.Value.PostStateMachineEvent("hide");
        }
    }
    
    /// <summary>
    /// Controls a wild meter with dynamic visibility and interaction animations.
    /// </summary>
    public class Slot332WildMeterController : Slot332WildMeterControllerBase
    {
        /// <summary>
        /// Updates the text on the wild meter's display.
        /// </summary>
        /// <param name="count"></param>
        public override void SetWildCounter(int count)
        {
            _text.Value.TextLineRenderer.Text = count.ToString();
        }

        /// <summary>
        /// Hides the wild meter.
        /// </summary>
        public void Hide()
        {
            Node.Value.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Configures the controller with identification and node management capabilities.
        /// </summary>
        /// <param name="sceneProvider"></param>
        /// <param name="framePulse"></param>
        /// <param name="tag"></param>
        public Slot332WildMeterController(ISlotSceneProvider sceneProvider, IFramePulse framePulse, string tag)
            : base(framePulse)
        {
            Tag = tag;
            Node = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("item_" + tag));
            _text = new Lazy<TextRendererNode>(() => Node.Value.FindById<TextRendererNode>(tag + "_txt"));
        }

        /// <summary>
        /// Plays the fly animation given by fromTo.
        /// </summary>
        /// <param name="fromTo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public Task FlyAsync(string fromTo, CancellationToken token)
        {
            return Node.Value.PostStateMachineEventAsync(fromTo, token).WithCancellation(token);
        }

        /// <summary>
        /// Resets the meter to its default state.
        /// </summary>
        public void Default()
        {
            Node.Value.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Plays the win animation.
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public Task WinAsync(CancellationToken token)
        {
            return Node.Value.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        /// <summary>
        /// Switches the meter to its highlighted state.
        /// </summary>
        public void HighLight()
        {
            Node.Value.PostStateMachineEvent("highlight");
        }

        /// <summary>
        /// Counter text node.
        /// </summary>
        private readonly Lazy<TextRendererNode> _text;
    }

    public abstract class Slot332WildMeterControllerBase : ISlot332WildMeterController
    {
        public abstract void SetWildCounter(int count);

        private readonly IFramePulse _framePulse;

        /// <summary>
        /// Contains an unique key for controller.
        /// </summary>
        public string Tag { get; protected set; }

        /// <summary>
        /// Initializes the meter controller with the frame pulse.
        /// </summary>
        /// <param name="framePulse"></param>
        protected Slot332WildMeterControllerBase(IFramePulse framePulse)
        {
            this._framePulse = framePulse;
        }

        /// <summary>
        /// node
        /// </summary>
        protected Lazy<ControlNode> Node;

        /// <summary>
        /// Controls the upward movement animation. After the animation duration expires, the control is switched to visible
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task UpAsync(CancellationToken token)
        {
            this.Node.Value.PostStateMachineEvent("up");
            await GameTimer.Wait((int)this.Node.Value.GetAnimation("up").DurationInMilliseconds, this._framePulse, token).WithCancellation(token);
            this.Show();
        }

        /// <summary>
        /// Switches the meter to the up state and shows it without waiting for the animation.
        /// </summary>
        public void Up()
        {
            this.Node.Value.PostStateMachineEvent("up");
            this.Show();
        }

        /// <summary>
        /// Makes the meter visible.
        /// </summary>
        public void Show()
        {
            this.Node.Value.PostStateMachineEvent("show");
        }
    }

    public class Slot332WildMetersController
    {
        private readonly IDictionary<string, ISlot332WildMeterController> _wildIndicators;

        public Slot332WildMetersController(params ISlot332WildMeterController[] wildMeterControllers)
        {
            this._wildIndicators = wildMeterControllers.ToDictionary((ISlot332WildMeterController i) => i.Tag, (ISlot332WildMeterController i) => i);
        }

        public Task UpAsync(string id, CancellationToken token)
        {
            return this._wildIndicators[id].UpAsync(token);
        }

        public void Up(string id)
        {
            this._wildIndicators[id].Up();
        }

        /// <summary>
        /// Updates the counter of the meter with the given id.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="count"></param>
        public void SetWildCounter(string id, int count)
        {
            this._wildIndicators[id].SetWildCounter(count);
        }
    }
}
