/*
 * Drives a timer widget in the how-to popup. UpdateTimer formats a TimeSpan with
 * LegionsUiConverter.TimeSpanToScreenTime and writes it into the valueTxt text node. TimerOn and
 * TimerOff map the base-class overrides onto the on and off events of the timer state machine.
 * InitializeComponents finds the timer node and then the background and text beneath it, so it
 * must run before any of these calls.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Legions.Helpers;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
    [SceneResource("Legions2/HowToPopup/timer.object")]
    public class Legions2HowToTimerUiControl : LegionsTimerUiControlBase
    {
        public static class States
        {
            public const string Off = "off";
            public const string On = "on";
        }

        #region Controls

        protected ControlNode _timer;
        protected ContainerNode _bgHolder;
        protected BitmapTextNode _valueTxt;

        public ContainerNode TimerBackgroundHolder => _bgHolder;

        #endregion

        #region ControlConstructor

        public Legions2HowToTimerUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #endregion

        /// <summary>
        /// Formatting is left entirely to the converter; this method only assigns the resulting
        /// string to the text renderer, replacing what was shown.
        /// </summary>
        public override void UpdateTimer(TimeSpan timeSpan)
        {
            _valueTxt.TextRenderer.Text = LegionsUiConverter.TimeSpanToScreenTime(timeSpan);
        }

        public override void TimerOn() => Timer_On();
        public override void TimerOff() => Timer_Off();

        #region StateMachines

        public void Timer_Off() => _timer.StateMachine.SendEvent("off");

        public void Timer_On() => _timer.StateMachine.SendEvent("on");

        #endregion

        protected override void InitializeComponents()
        {
            _timer = _sceneObject.FindById<ControlNode>("timer");

            _bgHolder = ((AbstractNode)_timer).FindById<ContainerNode>("bgHolder");
            _valueTxt = ((AbstractNode)_timer).FindById<BitmapTextNode>("valueTxt");

            base.InitializeComponents();
        }
    }
}
