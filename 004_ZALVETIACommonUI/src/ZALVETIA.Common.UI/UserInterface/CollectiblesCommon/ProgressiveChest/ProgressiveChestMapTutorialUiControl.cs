/*
 * Drives a tutorial popup (result type Unit) with one content state machine that moves through
 * hide, intro, static and outro, plus a main button. MainBtnClick passes subscriptions through to
 * the button node. OutroTutorial sends the outro event and returns at once, while
 * OutroTutorialAsync posts the same event and hands back a task, with cancellation, for callers
 * that need to wait.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using System.Diagnostics.Contracts;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ProgressiveChest
{
    [DynamicSceneResource("{LantavexAscension}/ProgressiveChestMapTutorial/screen.object")]
    public class ProgressiveChestMapTutorialUiControl
        : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Event names that must match the state machine names defined in the scene resource.
        /// </summary>
        public static class States
        {
            public const string HideTutorial = "hideTutorial";
            public const string IntroTutorial = "introTutorial";
            public const string StaticTutorial = "staticTutorial";
            public const string OutroTutorial = "outroTutorial";
            public const string Up = "up";
        }

        protected ControlNode _contentStates;
        protected ButtonNode _mainBtn;

        /// <summary>
        /// add and remove go straight to _mainBtn, so subscribing before InitializeComponents has
        /// set the field would dereference null.
        /// </summary>
        public event System.Action MainBtnClick
        {
            add => _mainBtn.Clicked += value;
            remove => _mainBtn.Clicked -= value;
        }

        public ProgressiveChestMapTutorialUiControl(ContainerNode node) : base(node)
        {

        }

        public void IntroTutorial()
        {
            ContentStates_IntroTutorial();
        }

        public void OutroTutorial()
        {
            ContentStates_OutroTutorial();
        }

        /// <summary>
        /// Sends the same outroTutorial event as OutroTutorial, but returns the posted task and
        /// accepts a token so the caller can await or cancel it.
        /// </summary>
        public Task OutroTutorialAsync(CancellationToken cancellationToken)
        {
            return _contentStates.PostStateMachineEventAsync(States.OutroTutorial, cancellationToken);
        }

        public void ContentStates_HideTutorial()
        {
            _contentStates.StateMachine.SendEvent(States.HideTutorial);
        }
        public void ContentStates_IntroTutorial()
        {
            _contentStates.StateMachine.SendEvent(States.IntroTutorial);
        }

        public void ContentStates_StaticTutorial()
        {
            _contentStates.StateMachine.SendEvent(States.StaticTutorial);
        }

        public void ContentStates_OutroTutorial()
        {
            _contentStates.StateMachine.SendEvent(States.OutroTutorial);
        }

        public void MainBtn_Up()
        {
            _mainBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            Contract.Ensures(_contentStates != null);
            Contract.Ensures(_mainBtn != null);

            // contentStates is found first because the button is searched for under it, and the
            // base call runs only after both fields are set.
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _mainBtn = _contentStates.FindById<ButtonNode>("mainBtn");
            base.InitializeComponents();
        }
    }
}
