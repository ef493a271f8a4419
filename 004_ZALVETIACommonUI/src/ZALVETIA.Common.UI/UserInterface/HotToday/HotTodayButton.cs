/*
 * Wraps the top-panel Hot Today button. It finds the button and its placeholder container, relays
 * the button's click as HotTodayBtnClicked, and lets callers insert a web image into the
 * placeholder as the button's picture.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Models;

namespace ZALVETIA.Common.UI.UserInterface.HotToday
{
    [SceneResource("Panels/Top/HotTodayBtn.object")]
    public class HotTodayButton: UiControl, IHotTodayButton
    {
        public static class States
        {
            public const string Up = "up";
        }

        protected ButtonNode _hotTodayBtn;
        protected ContainerNode _placeholder;
        public event Action HotTodayBtnClicked;
        
        public HotTodayButton(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads the event at click time, so handlers added after initialization
            // still fire. With no subscribers, the ?. makes a click do nothing.
            _hotTodayBtn.Clicked += () => HotTodayBtnClicked?.Invoke();
        }
        
        public void SetButtonView(WebImageNode imageNode)
        {
            // Children are only added here, never removed, so each call adds another image beside
            // the earlier ones.
            _placeholder.AddChild( imageNode);
        }

        public void HotTodayBtn_Up()
        {
            _hotTodayBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _hotTodayBtn = _sceneObject.FindById<ButtonNode>("HotTodayBtn");
            _placeholder = _hotTodayBtn.FindById<ContainerNode>("placeholder");
            base.InitializeComponents();
        }
    }
}
