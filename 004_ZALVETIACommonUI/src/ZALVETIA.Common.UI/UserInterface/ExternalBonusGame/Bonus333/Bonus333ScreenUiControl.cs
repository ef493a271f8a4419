/*
 * Binds a bonus-wheel scene object to typed node fields and exposes thin wrappers that move each
 * node's state machine by sending named events. The constructor keeps the root node as a
 * ControlNode. InitializeComponents then looks up child nodes by id, going from the scene object
 * into wheel_container and from there into wheel_1 and wheel_0. After that, callers drive the
 * selector, spin button, wheel-show, mouse and mouse-animation nodes with synchronous SendEvent
 * calls, or await the root's "show" event and the selector's "default" event. Spin-button clicks
 * reach subscribers through SpinButtonClicked.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus333 {
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Helpers;
    using Slots.Common.Scene.Resources;
    using Slots.Common.StagesBase;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The attribute ties this control to the scene resource path it names, passing
    /// AsyncStates.Current along with it.
    /// </summary>
    [global::Slots.Common.Scene.Resources.DynamicSceneResource("SlotBonuses/Bonus{333}/bonusGame.object", global::Slots.Common.Scene.Resources.AsyncStates.Current)]
    public class Bonus333ScreenUiControl: global::ZALVETIA.Common.UI.UserInterface.Popups.PopupV3Layout<ExternalBonusGameScreenResult>, IExternalBonusGameScreen, IContentViewWithResult<ExternalBonusGameScreenResult>, IContentView, IDisposable, IBackgroundSound {
        /// <summary>
        /// Set in the constructor by casting the node passed to the base layout, so a node that is
        /// not a ControlNode throws InvalidCastException there; ShowWheelAsync posts to it.
        /// </summary>
        private readonly global::Monosyne.Scene.V3.ControlNode _node;

        /// <summary>
        /// These node fields stay null until InitializeComponents runs, so any wrapper called
        /// earlier throws NullReferenceException.
        /// </summary>
        protected global::Monosyne.Scene.V3.RenderStatesNode _wheel_container;
        protected global::Monosyne.Scene.V3.ControlNode _wheel_show;
        protected global::Monosyne.Scene.V3.ControlNode _mouse;
        protected global::Monosyne.Scene.V3.ControlNode _mouse_anim;
        protected global::Monosyne.Scene.V3.ContainerNode _wheel_1;
        protected global::Monosyne.Scene.V3.ContainerNode _wheel_0;
        protected global::Monosyne.Scene.V3.ControlNode _selector;
        protected global::Monosyne.Scene.V3.Widgets.ButtonNode _spin_button;
        protected global::Monosyne.Scene.V3.ContainerNode _item_0;
        protected global::Monosyne.Scene.V3.ContainerNode _item_1;
        protected global::Monosyne.Scene.V3.ContainerNode _item_2;
        protected global::Monosyne.Scene.V3.ContainerNode _item_3;
        protected global::Monosyne.Scene.V3.ContainerNode _item_4;
        protected global::Monosyne.Scene.V3.ContainerNode _item_5;
        protected global::Monosyne.Scene.V3.ContainerNode _item_6;
        protected global::Monosyne.Scene.V3.ContainerNode _item_7;
        protected global::Monosyne.Scene.V3.SpriteNode _sector_0;
        protected global::Monosyne.Scene.V3.SpriteNode _sector_1;
        protected global::Monosyne.Scene.V3.SpriteNode _sector_2;
        protected global::Monosyne.Scene.V3.SpriteNode _sector_3;

        /// <summary>
        /// The constants hold the same strings the wrapper methods send, but those methods use
        /// string literals, so editing a constant here does not change what is sent.
        /// </summary>
        public static class States {
            public const string Default = "default";
            public const string Spin = "spin";
            public const string Win = "win";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string BgStatic = "bg_static";
            public const string MainAnimation = "main_animation";
            public const string BgStaticRepeat = "bg_static_repeat";
            public const string MainAnimationRepeat = "main_animation_repeat";
            public const string IdleToRun = "idle_to_run";
            public const string IdleWait = "idle_wait";
            public const string Intro = "intro";
            public const string RunLoop = "run_loop";
            public const string Stop = "stop";
            public const string IdleToRunRepeat = "idle_to_run_repeat";
            public const string IdleWaitRepeat = "idle_wait_repeat";
            public const string IntroRepeat = "intro_repeat";
            public const string RunLoopRepeat = "run_loop_repeat";
            public const string StopRepeat = "stop_repeat";
            public const string WinRepeat = "win_repeat";
            public const string Idle = "idle";
            public const string Run = "run";
        }

        /// <summary>
        /// Has no backing field of its own: add and remove go straight to the spin button's Clicked
        /// event, so _spin_button must already be resolved when a handler subscribes or
        /// unsubscribes.
        /// </summary>
        public event Action SpinButtonClicked {
            add {
                _spin_button.Clicked += value;
            }
            remove {
                _spin_button.Clicked -= value;
            }
        }

        /// <summary>
        /// The node goes to the base layout unchanged and is also kept, cast, in _node.
        /// </summary>
        public Bonus333ScreenUiControl(ContainerNode node) : base(node) {
            _node = (ControlNode)node;
        }

        /// <summary>
        /// Awaitable form of Selector_Default; the task returned by PostStateMachineEventAsync is
        /// passed to the caller as is, with no token.
        /// </summary>
        public Task SelectorDefaultAsync() {
            return _selector.PostStateMachineEventAsync("default");
        }

        public void PlayMusic() {
        }

        public void StopMusic() {
        }

        /// <summary>
        /// The token is passed both to the post and to WithCancellation, so a single cancellation
        /// reaches the posted event and the awaited task.
        /// </summary>
        public Task ShowWheelAsync(CancellationToken token) {
            return _node.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        /// <summary>
        /// Unlike SelectorDefaultAsync, this returns as soon as SendEvent returns, with no task to
        /// await. The same holds for every SendEvent wrapper below.
        /// </summary>
        public void Selector_Default() {
            _selector.StateMachine.SendEvent("default");
        }

        public void Selector_Spin() {
            _selector.StateMachine.SendEvent("spin");
        }

        public void Selector_Win() {
            _selector.StateMachine.SendEvent("win");
        }

        /// <summary>
        /// The spin button has its own state machine, separate from its Clicked event. Sending
        /// "dis" here leaves SpinButtonClicked subscribed, since this code never removes a handler.
        /// </summary>
        public void SpinButton_Up() {
            _spin_button.StateMachine.SendEvent("up");
        }

        public void SpinButton_Dis() {
            _spin_button.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Wheel-show events go to the wheel_show node, which is looked up on the scene object and
        /// sits outside wheel_container.
        /// </summary>
        public void WheelShow_Default() {
            _wheel_show.StateMachine.SendEvent("default");
        }

        public void WheelShow_BgStatic() {
            _wheel_show.StateMachine.SendEvent("bg_static");
        }

        public void WheelShow_MainAnimation() {
            _wheel_show.StateMachine.SendEvent("main_animation");
        }

        public void WheelShow_BgStaticRepeat() {
            _wheel_show.StateMachine.SendEvent("bg_static_repeat");
        }

        public void WheelShow_MainAnimationRepeat() {
            _wheel_show.StateMachine.SendEvent("main_animation_repeat");
        }

        /// <summary>
        /// Each "_repeat" wrapper sends a separate event string from its plain counterpart, for
        /// example "intro_repeat" against "intro", so the two are not interchangeable.
        /// </summary>
        public void Mouse_Default() {
            _mouse.StateMachine.SendEvent("default");
        }

        public void Mouse_IdleToRun() {
            _mouse.StateMachine.SendEvent("idle_to_run");
        }

        public void Mouse_IdleWait() {
            _mouse.StateMachine.SendEvent("idle_wait");
        }

        public void Mouse_Intro() {
            _mouse.StateMachine.SendEvent("intro");
        }

        public void Mouse_RunLoop() {
            _mouse.StateMachine.SendEvent("run_loop");
        }

        public void Mouse_Stop() {
            _mouse.StateMachine.SendEvent("stop");
        }

        public void Mouse_Win() {
            _mouse.StateMachine.SendEvent("win");
        }

        public void Mouse_IdleToRunRepeat() {
            _mouse.StateMachine.SendEvent("idle_to_run_repeat");
        }

        public void Mouse_IdleWaitRepeat() {
            _mouse.StateMachine.SendEvent("idle_wait_repeat");
        }

        public void Mouse_IntroRepeat() {
            _mouse.StateMachine.SendEvent("intro_repeat");
        }

        public void Mouse_RunLoopRepeat() {
            _mouse.StateMachine.SendEvent("run_loop_repeat");
        }

        public void Mouse_StopRepeat() {
            _mouse.StateMachine.SendEvent("stop_repeat");
        }

        public void Mouse_WinRepeat() {
            _mouse.StateMachine.SendEvent("win_repeat");
        }

        /// <summary>
        /// mouse_anim is a separate node from mouse with its own state machine, so its "run_loop",
        /// "stop" and "win" events are unrelated to the same-named events sent to _mouse.
        /// </summary>
        public void MouseAnim_Default() {
            _mouse_anim.StateMachine.SendEvent("default");
        }

        public void MouseAnim_Idle() {
            _mouse_anim.StateMachine.SendEvent("idle");
        }

        public void MouseAnim_Run() {
            _mouse_anim.StateMachine.SendEvent("run");
        }

        public void MouseAnim_RunLoop() {
            _mouse_anim.StateMachine.SendEvent("run_loop");
        }

        public void MouseAnim_Stop() {
            _mouse_anim.StateMachine.SendEvent("stop");
        }

        public void MouseAnim_Win() {
            _mouse_anim.StateMachine.SendEvent("win");
        }

        /// <summary>
        /// Lookups run in dependency order. Container nodes must be assigned before their children
        /// are searched, because those children are found inside the containers rather than on the
        /// scene object.
        /// </summary>
        protected override void InitializeComponents() {
            _wheel_container = _sceneObject.FindById<RenderStatesNode>("wheel_container");
            _wheel_show = _sceneObject.FindById<ControlNode>("wheel_show");
            _mouse = _sceneObject.FindById<ControlNode>("mouse");
            _mouse_anim = _sceneObject.FindById<ControlNode>("mouse_anim");
            // The wheels, selector and spin button are searched only inside _wheel_container, so
            // that lookup must come first.
            _wheel_1 = _wheel_container.FindById<ContainerNode>("wheel_1");
            _wheel_0 = _wheel_container.FindById<ContainerNode>("wheel_0");
            _selector = _wheel_container.FindById<ControlNode>("selector");
            _spin_button = _wheel_container.FindById<ButtonNode>("spin_button");
            // The eight item containers are searched only under wheel_1.
            _item_0 = _wheel_1.FindById<ContainerNode>("item_0");
            _item_1 = _wheel_1.FindById<ContainerNode>("item_1");
            _item_2 = _wheel_1.FindById<ContainerNode>("item_2");
            _item_3 = _wheel_1.FindById<ContainerNode>("item_3");
            _item_4 = _wheel_1.FindById<ContainerNode>("item_4");
            _item_5 = _wheel_1.FindById<ContainerNode>("item_5");
            _item_6 = _wheel_1.FindById<ContainerNode>("item_6");
            _item_7 = _wheel_1.FindById<ContainerNode>("item_7");
            // The four sector sprites are searched only under wheel_0.
            _sector_0 = _wheel_0.FindById<SpriteNode>("sector_0");
            _sector_1 = _wheel_0.FindById<SpriteNode>("sector_1");
            _sector_2 = _wheel_0.FindById<SpriteNode>("sector_2");
            _sector_3 = _wheel_0.FindById<SpriteNode>("sector_3");

            // The base is called last, so every field above is assigned by the time the base
            // initialization runs.
            base.InitializeComponents();
        }
    }
}
