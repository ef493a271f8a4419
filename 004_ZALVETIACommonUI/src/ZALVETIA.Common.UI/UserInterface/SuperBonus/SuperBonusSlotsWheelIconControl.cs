/*
 * Drives a wheel icon shown as a landscape popup and implements IBonusButtonAnimationControl.
 * InitializeComponents resolves a chain of nodes by id: wheelIconStates, then wheel_indicator,
 * then wheelStates, under which sit the small wheel (holding spinStates), an undocked button and
 * tooltip text. Each public method sends or posts one named event to one of these state machines,
 * and the async ones hand back the task from PostStateMachineEventAsync. Clicks on the undocked
 * button are forwarded through ButtonClicked once OnInitialize has run.
 */
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using Slots.Common.SuperBonus;
using Monosyne.Ext;
using Monosyne.Fsm;
using System;
using System.Threading;
using Monosyne.Scene.V3.Widgets;
using Monosyne;
using Slots.Common;
using StagesBase = Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    /// <summary>
    /// The {Landscape} part of the path makes this a dynamic resource name, so the file loaded can
    /// vary instead of being one fixed object.
    /// </summary>
    [DynamicSceneResource("SuperBonus/WheelFooterIcon/wheel{Landscape}.object", Slots.Common.Scene.Resources.AsyncStates.SynchronouslyOnly)]
    public class SuperBonusSlotsWheelIconControl : PopupV3Layout<Unit>, IBonusButtonAnimationControl
    {
        /// <summary>
        /// Reports landscape as this layout's orientation while the device is in portrait.
        /// </summary>
        public override StagesBase.OrientationInPortrait OrientationInPortrait
            => StagesBase.OrientationInPortrait.Landscape;

        /// <summary>
        /// The event methods below pass the same string literals rather than these constants, so
        /// changing a constant does not change what is sent.
        /// </summary>
        public static class States
        {
            public const string Static = "static";
            public const string AnimToCenter = "animToCenter";
            public const string TooltipEmpty = "tooltip_empty";
            public const string TooltipHide = "tooltip_hide";
            public const string TooltipShow = "tooltip_show";
            public const string Empty = "empty";
            public const string DockedShow = "docked_show";
            public const string Docked = "docked";
            public const string DockedHide = "docked_hide";
            public const string UndockedShow = "undocked_show";
            public const string UndockedHide = "undocked_hide";
            public const string DisableShow = "disable_show";
            public const string DisableHide = "disable_hide";
            public const string Disable = "disable";
            public const string DisabledDice = "disabled_dice";
            public const string EnabledDice = "enabled_dice";
            public const string EnabledGoldenSale = "enabled_goldenSale";
            public const string EnabledDiceAndGoldenSale = "enabled_diceAndGoldenSale";
            public const string Up = "up";
            public const string Down = "down";
            public const string Spin = "spin";
            public const string Loop = "loop";
        }
        /// <summary>
        /// Raised with no arguments on each click of the undocked button; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        public event Action ButtonClicked;

        protected ControlNode _wheelIconStates;
        protected RenderStatesNode _wheel_indicator;
        protected ControlNode _wheelStates;
        protected ControlNode _small_wheel;
        protected ButtonNode _small_wheelUndockedBtn;
        protected MultilineBitmapTextNode _tooltip_txt;
        protected ControlNode _spinStates;

        public SuperBonusSlotsWheelIconControl(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Relies on _small_wheelUndockedBtn having been found already; the lambda is attached
            // once for each OnInitialize call.
            _small_wheelUndockedBtn.Clicked += () =>
            {
                ButtonClicked?.Invoke();
            };
        }

        public Task ShowTooltipAsync(CancellationToken cancellationToken = default)
        {
            // Posted to the same wheelStates machine that takes the docked, undocked and disable
            // events; the token is passed straight through to the post.
            return _wheelStates.PostStateMachineEventAsync("tooltip_show", cancellationToken);
        }

        public Task HideTooltipAsync(CancellationToken cancellationToken = default)
        {
            return _wheelStates.PostStateMachineEventAsync("tooltip_hide", cancellationToken);
        }

        /// <summary>
        /// Plays animToCenter on the outer wheelIconStates machine; ResetAnimationState later
        /// returns that same machine to static.
        /// </summary>
        public Task ShowBonusButtonAnimationAsync(CancellationToken cancellationToken)
        {
            return _wheelIconStates.PostStateMachineEventAsync("animToCenter", cancellationToken);
        }

        public void ResetAnimationState()
        {
            // Sends static without waiting, so it can be called after a finished or cancelled
            // animation to put the icon back at rest.
            WheelIconStates_Static();
        }

        public void WheelIconStates_Static()
        {
            _wheelIconStates.StateMachine.SendEvent("static");
        }

        public void WheelIconStates_AnimToCenter()
        {
            _wheelIconStates.StateMachine.SendEvent("animToCenter");
        }

        public void WheelStates_TooltipEmpty()
        {
            _wheelStates.StateMachine.SendEvent("tooltip_empty");
        }

        public void WheelStates_TooltipHide()
        {
            _wheelStates.StateMachine.SendEvent("tooltip_hide");
        }

        public void WheelStates_TooltipShow()
        {
            _wheelStates.StateMachine.SendEvent("tooltip_show");
        }

        public void WheelStates_Empty()
        {
            _wheelStates.StateMachine.SendEvent("empty");
        }

        public void WheelStates_DockedShow()
        {
            _wheelStates.StateMachine.SendEvent("docked_show");
        }

        public void WheelStates_Docked()
        {
            _wheelStates.StateMachine.SendEvent("docked");
        }

        public void WheelStates_DockedHide()
        {
            _wheelStates.StateMachine.SendEvent("docked_hide");
        }

        public void WheelStates_UndockedShow()
        {
            _wheelStates.StateMachine.SendEvent("undocked_show");
        }

        public void WheelStates_UndockedHide()
        {
            _wheelStates.StateMachine.SendEvent("undocked_hide");
        }

        public void WheelStates_DisableShow()
        {
            _wheelStates.StateMachine.SendEvent("disable_show");
        }

        public void WheelStates_DisableHide()
        {
            _wheelStates.StateMachine.SendEvent("disable_hide");
        }

        public void WheelStates_Disable()
        {
            _wheelStates.StateMachine.SendEvent("disable");
        }

        public void SmallWheel_DisabledDice()
        {
            // Events for the small_wheel machine, a child of wheelStates; its spin animation lives
            // on the separate spinStates machine beneath it.
            _small_wheel.StateMachine.SendEvent("disabled_dice");
        }

        public void SmallWheel_EnabledDice()
        {
            _small_wheel.StateMachine.SendEvent("enabled_dice");
        }

        public void SmallWheel_EnabledGoldenSale()
        {
            _small_wheel.StateMachine.SendEvent("enabled_goldenSale");
        }

        public void SmallWheel_EnabledDiceAndGoldenSale()
        {
            _small_wheel.StateMachine.SendEvent("enabled_diceAndGoldenSale");
        }

        public void SmallWheel_Up()
        {
            _small_wheel.StateMachine.SendEvent("up");
        }

        public void SmallWheel_Down()
        {
            _small_wheel.StateMachine.SendEvent("down");
        }

        public void SpinStates_Static()
        {
            // spinStates uses the same static literal as wheelIconStates but is a separate
            // machine, so this does not reset the icon animation.
            _spinStates.StateMachine.SendEvent("static");
        }

        public void SpinStates_Spin()
        {
            _spinStates.StateMachine.SendEvent("spin");
        }

        public void SpinStates_Loop()
        {
            _spinStates.StateMachine.SendEvent("loop");
        }


        public void SmallWheelUndockedBtn_Up()
        {
            // Sends up to the button's own state machine, not to small_wheel, whose SmallWheel_Up
            // targets a different machine.
            _small_wheelUndockedBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches under a node found just before it (tooltip text and undocked
            // button under wheelStates, spinStates under small_wheel), so parents must be found
            // before their children.
            _wheelIconStates = _sceneObject.FindById<ControlNode>("wheelIconStates");
            _wheel_indicator = _wheelIconStates.FindById<RenderStatesNode>("wheel_indicator");
            _wheelStates = _wheel_indicator.FindById<ControlNode>("wheelStates");
            _small_wheel = _wheelStates.FindById<ControlNode>("small_wheel");
            _small_wheelUndockedBtn = _wheelStates.FindById<ButtonNode>("small_wheelUndockedBtn");
            _tooltip_txt = _wheelStates.FindById<MultilineBitmapTextNode>("tooltip_txt");
            _spinStates = _small_wheel.FindById<ControlNode>("spinStates");
            base.InitializeComponents();
        }
    }
}
