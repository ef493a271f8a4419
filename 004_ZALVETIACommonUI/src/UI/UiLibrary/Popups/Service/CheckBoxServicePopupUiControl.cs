/*
 * A titled checkbox option for the service popup that keeps the checkbox's checked state in step
 * with the inherited IsActive flag. Setting IsActive in code checks or unchecks the box and then
 * lets the base setter raise OptionStateChanged when the value really changes. A click copies the
 * box's new state into IsActive and then raises Clicked.
 */
using System;
using Monosyne.Scene.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/sceneCheckbox.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(15)]
    public class CheckBoxServicePopupUiControl : ServicePopupUiControl
    {
        protected CheckBoxNode _sceneCheckbox;
        protected BitmapTextNode _btnName;

        public event Action Clicked;

        /// <summary>
        /// Only the setter is overridden; reading IsActive still returns the base field.
        /// </summary>
        public override bool IsActive
        {
            set
            {
                _sceneCheckbox.Checked = value;
                base.IsActive = value;
            }
        }

        public CheckBoxServicePopupUiControl(ContainerNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _sceneCheckbox.Clicked += () =>
            {
                IsActive = _sceneCheckbox.Checked;
                // Clicked fires after IsActive is updated, so handlers already see the new state.
                Clicked?.Invoke();
            };
        }

        public void SetTitle(string title)
        {
            _btnName.TextRenderer.Text = title;
        }

        public void SceneCheckbox_Up()
        {
            _sceneCheckbox.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _sceneCheckbox = _sceneObject.FindById<CheckBoxNode>("sceneCheckbox");
            _btnName = _sceneCheckbox.FindById<BitmapTextNode>("BtnName");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
