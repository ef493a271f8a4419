/*
 * Shows the Legions main-screen countdown. It finds the timer control and its value text in
 * timer.object and writes the formatted remaining time into that text. When the base class's
 * TimerOn and TimerOff are called, it switches the timer's state machine between on and off.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using System;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Legions2;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3.Layout;
namespace ZALVETIA.Common.UI.UserInterface.Legions
{
    [SceneResourceAttribute("Legions/MainScreen/timer.object", AsyncStates.Ready)]
    public class LegionsMainScreenTimerUiControl : LegionsTimerUiControlBase
    {
        protected ControlNode _timer;
        protected BitmapTextNode _valueTxt;
        
        public LegionsMainScreenTimerUiControl (AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Formatting is left to TimeSpanToScreenTime, and the result replaces the whole text on
        /// each call.
        /// </summary>
        public override void UpdateTimer(TimeSpan leftTime)
        {
            _valueTxt.TextRenderer.Text = Helpers.LegionsUiConverter.TimeSpanToScreenTime(leftTime);
        }
        
        public override void TimerOn()
        {
            Timer_On();
        }
        
        public override void TimerOff()
        {
            Timer_Off();
        }
        
        public void Timer_Off()
        {
            _timer.StateMachine.SendEvent("off");
        }
        
        public void Timer_On()
        {
            _timer.StateMachine.SendEvent("on");
        }
        
        protected override void InitializeComponents()
        {
            // The text is looked up inside _timer, so _timer must be resolved first.
            _timer = _sceneObject.FindById<ControlNode>("timer");
            _valueTxt = _timer.FindById<BitmapTextNode>("valueTxt");
            base.InitializeComponents();
        }
        
        public static class States
        {
            public const string Off = "off";
            public const string On = "on";
        }
    }
}
