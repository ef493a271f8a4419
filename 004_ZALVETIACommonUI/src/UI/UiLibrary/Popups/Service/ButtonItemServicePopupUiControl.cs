/*
 * A labelled button row for the service popup that passes its scene button's clicks on through its
 * own Clicked event. InitializeComponents finds the button and its label by id, and OnInitialize
 * then subscribes to the button. SetData sets the label, ScaleButton stretches the whole object
 * horizontally, and Disable turns the button off.
 */
using System;
using Monosyne.Scene.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/sceneButton.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(20)]
    public class ButtonItemServicePopupUiControl : ServicePopupUiControl
    {
        protected ButtonNode _sceneButton;
        protected BitmapTextNode _btnName;

        public event Action Clicked;

        public ButtonItemServicePopupUiControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            _sceneButton.Clicked += () => { Clicked?.Invoke(); };
        }

        public void SetData(string name)
        {
            _btnName.TextLineRenderer.Text = name;
        }

        public void ScaleButton(float scale)
        {
            // Only ScaleX changes, so a scale of 2 doubles the width and leaves the height as it
            // was.
            _sceneObject.TransformModel.ScaleX = scale;
        }

        public void Disable()
        {
            _sceneButton.Disabled = true;
        }

        public void SceneButton_Up()
        {
            _sceneButton.StateMachine.SendEvent(States.Up);
        }

        public void SceneButton_Dis()
        {
            _sceneButton.StateMachine.SendEvent(States.Dis);
        }

        protected override void InitializeComponents()
        {
            _sceneButton = _sceneObject.FindById<ButtonNode>("sceneButton");
            _btnName = _sceneButton.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
