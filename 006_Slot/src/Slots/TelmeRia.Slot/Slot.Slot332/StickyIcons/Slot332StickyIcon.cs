/*
 * Scene control for one sticky icon. The resource path takes a placeholder, so one class serves
 * several icon objects. Every visual action posts a state-machine event to the root container
 * node: highlight, multiplier, fly and hide. Two sound child nodes, looked up by id, get their own
 * default and play events. The container is cached in OnInitialize and the sound nodes in
 * InitializeComponents, so these methods work only after both have run. FlyAsync completes once
 * the fly animation's length has elapsed.
 */
using System.Threading.Tasks;
using System.Threading;
using TelmeRia.Slot.Slot.Slot332.Providers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.Common.SceneObject.Serialization;
using Monosyne.Scene.Common.SceneObject.XmlImpl;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Ext;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Slots.Common.Utils;

#pragma warning disable 649

namespace TelmeRia.Slot.Slot.Slot332.StickyIcons
{
    [DynamicSceneResource("game332/slot/features/item_{main}.object", AsyncStates.Succeeded)]
    public class Slot332StickyIcon : UiControl, IMovableIcon
    {
        /// <summary>
        /// Cast from the scene object in OnInitialize. A root that is not a ContainerNode throws
        /// InvalidCastException there.
        /// </summary>
        private ContainerNode _node;

        public static class States
        {
            public const string Default = "default";
            public const string Play = "play";
        }

        protected ControlNode _transition_sound;
        protected ControlNode _win_sound;

        /// <summary>
        /// Gives IMovableIcon the control itself as its node.
        /// </summary>
        public AbstractNode Node => this;

        public Monosyne.Point CurrentPosition { get; set; }

        public Slot332StickyIcon(AbstractNode rootNode) : base(rootNode) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _node = (ContainerNode)_sceneObject;
        }

        public void Highlight() => _node.PostStateMachineEvent("highlight");

        /// <summary>
        /// Example: value 2 posts "sticky_x2". The scene needs a matching event for each multiplier
        /// used.
        /// </summary>
        public void SetMultiplier(int value) => _node.PostStateMachineEvent($"sticky_x{value}");

        public Task FlyAsync(CancellationToken token)
        {
            _node.PostStateMachineEvent("fly");
            // The duration is truncated to whole milliseconds. The wait runs on the frame pulse
            // and can end early through the token.
            return GameTimer.Wait((int)_node.GetAnimation("fly").DurationInMilliseconds, FramePulse, token);
        }

        public void Hide() => _node.PostStateMachineEvent("hide");

        public void TransitionSound_Default() => _transition_sound.StateMachine.SendEvent("default");

        public void TransitionSound_Play() => _transition_sound.StateMachine.SendEvent("play");

        public void WinSound_Default() => _win_sound.StateMachine.SendEvent("default");

        public void WinSound_Play() => _win_sound.StateMachine.SendEvent("play");

        protected override void InitializeComponents()
        {
            // Both sound nodes are looked up before the base component setup runs.
            _transition_sound = _sceneObject.FindById<ControlNode>("transition_sound");
            _win_sound = _sceneObject.FindById<ControlNode>("win_sound");
            base.InitializeComponents();
        }
    }
}
