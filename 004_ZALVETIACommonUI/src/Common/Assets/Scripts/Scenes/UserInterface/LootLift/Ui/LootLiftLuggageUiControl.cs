/*
 * Wraps one luggage element of the LootLift main screen. It binds a nested tree of state-machine
 * nodes, reports button clicks together with this control's own Id, and exposes the SKU holder
 * container so callers can place content in it. The Async methods post a state event and wrap the
 * resulting task with TaskHelpers.WithCancellation using the same token. The short wrappers send
 * events without waiting. Node lookups are hierarchical, so the order inside InitializeComponents
 * matters.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Text;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading;
using System.Threading.Tasks;
using Logger = XLog.Logger;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    [NotUniquePerMoment(4)]
    [SceneResource("LootLift/MainScreen/luggage.object")]
    public class LootLiftLuggageUiControl : UiControl
    {
        /// <summary>
        /// The string argument is this control's Id, so one handler shared by several luggage
        /// controls can tell which one was clicked.
        /// </summary>
        public event Action<String> LuggageButtonClicked;

        protected ControlNode _luggageStates;
        protected ControlNode _luggage_closed;
        protected ControlNode _skuStates;
        protected ButtonNode _luggageBtn;
        protected ControlNode _luggage_open_states;
        protected ControlNode _sku;
        protected ControlNode _itemStates;
        protected ContainerNode _skuHolder;

        public ContainerNode SkuHolder => _skuHolder;
        
        public LootLiftLuggageUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _luggageBtn.Clicked += OnLuggageButtonClicked;
        }

        /// <summary>
        /// Posts "open" to the outer _luggageStates machine and returns a task the caller can await
        /// until the transition finishes or the token is cancelled.
        /// </summary>
        public Task LuggageOpenStateAsync(CancellationToken cancellationToken)
        {
            var task = _luggageStates.PostStateMachineEventAsync(
                LootLiftLuggageUiControl.States.Open,
                cancellationToken);
            return TaskHelpers.WithCancellation(task, cancellationToken);
        }

        /// <summary>
        /// Despite its name, this posts SkuIntro to _skuStates rather than Intro to _luggageStates.
        /// </summary>
        public Task LuggageIntroStateAsync(CancellationToken cancellationToken)
        {
            var task = _skuStates.PostStateMachineEventAsync(
                LootLiftLuggageUiControl.States.SkuIntro,
                cancellationToken);
            return TaskHelpers.WithCancellation(task, cancellationToken);
        }



        /// <summary>
        /// The outro is the "close" event on _luggageStates; LuggageDisappearAsync below uses the
        /// same machine with "disappear".
        /// </summary>
        public Task LuggageOutroStateAsync(CancellationToken cancellationToken)
        {
            var task = _luggageStates.PostStateMachineEventAsync(LootLiftLuggageUiControl.States.Close, cancellationToken);
            return TaskHelpers.WithCancellation(task, cancellationToken);
        }



        public Task LuggageDisappearAsync(CancellationToken cancellationToken)
        {
            var task = _luggageStates.PostStateMachineEventAsync(LootLiftLuggageUiControl.States.Disappear, cancellationToken);
            return TaskHelpers.WithCancellation(task, cancellationToken);
        }

        /// <summary>
        /// This only sends SkuIdle to _skuStates and does not wait for it.
        /// </summary>
        public void LuggageIdleState()
        {
            SkuStates_SkuIdle();
        }

        private void OnLuggageButtonClicked()
        {
            LuggageButtonClicked?.Invoke(Id);
        }

        /// <summary>
        /// Only the Disabled flag changes here, with no visual state event; LuggageBtn_Up is
        /// separate.
        /// </summary>
        public void EnableLuggageButton()
        {
            _luggageBtn.Disabled = false;
        }

        public void DisableLuggageButton()
        {
            _luggageBtn.Disabled = true;
        }

        /// <summary>
        /// Sets both the closed visuals and the open-state visuals to the Safe variant. There is no
        /// combined method for Reg, so callers send LuggageClosed_Reg and LuggageOpenStates_Reg
        /// separately.
        /// </summary>
        public void SetSafeFloorLuggageStates()
        {
            LuggageClosed_Safe();
            LuggageOpenStates_Safe();
        }

        #region States

        /// <summary>
        /// Reg and Safe are shared by _luggage_closed and _luggage_open_states. The other names
        /// each belong to the machine whose wrappers use them below.
        /// </summary>
        public static class States
        {
            public const String Intro = "intro";
            public const String Closed = "closed";
            public const String Open = "open";
            public const String Close = "close";
            public const String Disappear = "disappear";

            public const String Reg = "reg";
            public const String Safe = "safe";

            public const String SkuEmpty = "skuEmpty";
            public const String SkuIntro = "skuIntro";
            public const String SkuIdle = "skuIdle";
            public const String SkuOut = "skuOut";
            public const String SkuStatic = "skuStatic";

            public const String Enabled = "enabled";
            public const String Disabled = "disabled";

            public const String Holder = "holder";
            public const String GhostAnim = "ghostAnim";
            public const String Ghost = "ghost";

            public const String Up = "up";
        }

        public void LuggageStates_Intro() => _luggageStates.StateMachine.SendEvent(States.Intro);

        public void LuggageStates_Closed() => _luggageStates.StateMachine.SendEvent(States.Closed);

        public void LuggageStates_Open() => _luggageStates.StateMachine.SendEvent(States.Open);

        public void LuggageStates_Close() => _luggageStates.StateMachine.SendEvent(States.Close);

        public void LuggageStates_Disappear() => _luggageStates.StateMachine.SendEvent(States.Disappear);



        public void LuggageClosed_Reg() => _luggage_closed.StateMachine.SendEvent(States.Reg);

        public void LuggageClosed_Safe() => _luggage_closed.StateMachine.SendEvent(States.Safe);



        public void SkuStates_SkuEmpty() => _skuStates.StateMachine.SendEvent(States.SkuEmpty);

        public void SkuStates_SkuIntro() => _skuStates.StateMachine.SendEvent(States.SkuIntro);

        public void SkuStates_SkuIdle() => _skuStates.StateMachine.SendEvent(States.SkuIdle);

        public void SkuStates_SkuOut() => _skuStates.StateMachine.SendEvent(States.SkuOut);

        public void SkuStates_SkuStatic() => _skuStates.StateMachine.SendEvent(States.SkuStatic);



        public void LuggageOpenStates_Reg() => _luggage_open_states.StateMachine.SendEvent(States.Reg);

        public void LuggageOpenStates_Safe() => _luggage_open_states.StateMachine.SendEvent(States.Safe);



        public void Sku_Enabled() => _sku.StateMachine.SendEvent(States.Enabled);

        public void Sku_Disabled() => _sku.StateMachine.SendEvent(States.Disabled);



        public void ItemStates_Holder() => _itemStates.StateMachine.SendEvent(States.Holder);

        public void ItemStates_GhostAnim() => _itemStates.StateMachine.SendEvent(States.GhostAnim);

        public void ItemStates_Ghost() => _itemStates.StateMachine.SendEvent(States.Ghost);



        public void LuggageBtn_Up() => _luggageBtn.StateMachine.SendEvent(States.Up);

        #endregion

        protected override void InitializeComponents()
        {
            // Each lookup after this one searches under a node found earlier, giving the chain
            // luggageStates, skuStates, sku, itemStates, skuHolder. Reordering these lines would
            // search under a null field.
            _luggageStates = _sceneObject.FindById<ControlNode>("luggageStates");

            _luggage_closed = _luggageStates.FindById<ControlNode>("luggage_closed");
            _skuStates = _luggageStates.FindById<ControlNode>("skuStates");
            _luggageBtn = _luggageStates.FindById<ButtonNode>("luggageBtn");

            // The open-state visuals are found under _skuStates, not directly under
            // _luggageStates.
            _luggage_open_states = _skuStates.FindById<ControlNode>("luggage_open_states");
            _sku = _skuStates.FindById<ControlNode>("sku");

            _itemStates = _sku.FindById<ControlNode>("itemStates");
            _skuHolder = _itemStates.FindById<ContainerNode>("skuHolder");

            // The base call comes after every field is assigned.
            base.InitializeComponents();
        }
    }
}
