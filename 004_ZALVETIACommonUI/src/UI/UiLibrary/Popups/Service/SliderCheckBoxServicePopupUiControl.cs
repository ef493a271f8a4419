/*
 * A slider-style checkbox option for the service popup that mirrors the inherited IsActive flag.
 * Setting IsActive updates the checkbox and lets the base raise OptionStateChanged when the value
 * really changes. A click copies the checkbox state back into IsActive. It has no Clicked event of
 * its own.
 */
using Monosyne.Scene.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/sliderCheckbox.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(10)]
    public class SliderCheckBoxServicePopupUiControl : ServicePopupUiControl
    {
        protected CheckBoxNode _sliderCheckbox;
        protected BitmapTextNode _btnName0;

        public override bool IsActive
        {
            set
            {
                _sliderCheckbox.Checked = value;
                base.IsActive = value;
            }
        }

        public SliderCheckBoxServicePopupUiControl(AbstractNode root) : base(root)
        {
        }

        protected override void OnInitialize()
        {
            // Setting IsActive from a click also writes Checked back with the same value before
            // the base setter compares it.
            _sliderCheckbox.Clicked += () => { IsActive = _sliderCheckbox.Checked;};
        }

        public void SliderCheckbox_Up()
        {
            _sliderCheckbox.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _sliderCheckbox = _sceneObject.FindById<CheckBoxNode>("sliderCheckbox");
            _btnName0 = _sliderCheckbox.FindById<BitmapTextNode>("BtnName0");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
