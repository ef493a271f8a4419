/*
 * Wraps the fast-spin confirmation scene as a popup layout. It exposes the play and cancel buttons
 * as events and drives the animations by posting named state-machine events. The button fields are
 * filled in InitializeComponents, so the event accessors and button helpers work only after that
 * has run.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Shared.Slot.FastSpin.Ui
{
    /// <summary>
    /// The scene loaded from this resource must contain nodes with the ids "play_button" and
    /// "cancel_button".
    /// </summary>
    [SceneResource("FastSpin/Tooltip/scene.object")]
    public class FastSpinConfirmationPopup : PopupV3Layout<Unit>
    {
        private readonly ControlNode _node;

        protected ButtonNode _play_button;
        protected ButtonNode _cancel_button;

        /// <summary>
        /// The add and remove accessors forward subscriptions straight to the button's Clicked
        /// event, so this class keeps no handler list of its own.
        /// </summary>
        public event Action PlayButtonClick
        {
            add { _play_button.Clicked += value; }
            remove { _play_button.Clicked -= value; }
        }

        public event Action CancelButtonClick
        {
            add { _cancel_button.Clicked += value; }
            remove { _cancel_button.Clicked -= value; }
        }

        /// <summary>
        /// The cast assumes the root is a ControlNode. Any other node type throws
        /// InvalidCastException here.
        /// </summary>
        public FastSpinConfirmationPopup(ContainerNode node) : base(node)
        {
            _node = (ControlNode) node;
        }

        /// <summary>
        /// FastSpinConfirmationPopupController calls this with true after either choice, so further
        /// taps are ignored while the popup hides.
        /// </summary>
        public void SetDisabledButtons(bool disabled)
        {
            _cancel_button.Disabled = disabled;
            _play_button.Disabled = disabled;
        }

        /// <summary>
        /// "hide", "show" and "static" go to the root node's state machine, which must define
        /// matching transitions.
        /// </summary>
        public void Hide()
        {
            _node.PostStateMachineEvent("hide");
        }

        public void Show()
        {
            _node.PostStateMachineEvent("show");
        }

        public void Static()
        {
            _node.PostStateMachineEvent("static");
        }

        /// <summary>
        /// Sends "up" or "dis" directly to a single button's state machine.
        /// </summary>
        public void PlayButton_Up()
        {
            _play_button.StateMachine.SendEvent("up");
        }

        public void PlayButton_Dis()
        {
            _play_button.StateMachine.SendEvent("dis");
        }

        public void CancelButton_Up()
        {
            _cancel_button.StateMachine.SendEvent("up");
        }

        public void CancelButton_Dis()
        {
            _cancel_button.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// The buttons are looked up before base.InitializeComponents runs, so initialization code
        /// in the base class can already reach them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _play_button = _sceneObject.FindById<ButtonNode>("play_button");
            _cancel_button = _sceneObject.FindById<ButtonNode>("cancel_button");

            base.InitializeComponents();
        }

        /// <summary>
        /// These constants hold the same strings that the button methods use as literals.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
