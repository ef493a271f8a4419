/*
 * Shows a welcome bonus popup loaded from a scene resource, with a collect button that closes it
 * with Unit.Nothing. InitializeComponents finds the particles, button, amount text and timer nodes
 * by id. OnInitialize hooks the button to the sound manager and to the close handler, and Dispose
 * unhooks the sound. Init writes the bonus amount, and the helper methods send named events to the
 * button's and the timer's state machines.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    [SceneResource("Popups/Welcome/welcomePopup.object")]
    public class WelcomePopup : PopupV3Layout<Monosyne.Unit>
    {
        private SoundManager _soundManager;

        protected ControlNode _particlesState;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _coinsGiftValue;
        protected ControlNode _timerCloseEvent;

        public WelcomePopup(ContainerNode node, SoundManager soundManager) : base(node)
        {
            _soundManager = soundManager;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _soundManager.Subscribe(_collectBtn);
            _collectBtn.Clicked += CollectBtnOnClicked;
        }
        
        private void CollectBtnOnClicked()
        {
            Close(Monosyne.Unit.Nothing);
        }
        
        /// <summary>
        /// Shows the bonus with comma separators; the text node must already have been found by
        /// InitializeComponents.
        /// </summary>
        public void Init(double welcomeBonus)
        {
            _coinsGiftValue.TextRenderer.Text = welcomeBonus.ToCommaSeparatedString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Undoes the Subscribe call made in OnInitialize.
                _soundManager.Unsubscribe(_collectBtn);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Event names sent to the node state machines by the helper methods below.
        /// </summary>
        public static class States
        {
            public const String Up = "up";
            public const String StartTime = "startTime";
            public const String StopTime = "stopTime";
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        public void TimerCloseEvent_StartTime()
        {
            _timerCloseEvent.StateMachine.SendEvent(States.StartTime);
        }

        public void TimerCloseEvent_StopTime()
        {
            _timerCloseEvent.StateMachine.SendEvent(States.StopTime);
        }

        /// <summary>
        /// The ids must match node ids in the scene object; the later code uses these fields
        /// without null checks.
        /// </summary>
        protected override void InitializeComponents()
        {
            _particlesState = _sceneObject.FindById<ControlNode>("particlesState");
            _collectBtn = _sceneObject.FindById<ButtonNode>("CollectBtn");
            _coinsGiftValue = _sceneObject.FindById<BitmapTextNode>("CoinsGiftValue");
            _timerCloseEvent = _sceneObject.FindById<ControlNode>("timerCloseEvent");
            base.InitializeComponents();
        }
    }
}
