/*
 * A compact labelled checkbox. Value reads and writes the checkbox's checked state, and
 * ValueChanged reports that state each time the checkbox state changes. InitializeComponents finds
 * the checkbox and label by id before OnInitialize subscribes. Name only sets the label text.
 */
using System;
using Monosyne.Scene.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/checkBoxShort.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(15)]
    public class ShortCheckBoxControl : UiControl
    {
        protected CheckBoxNode _checkBox;
        protected BitmapTextNode _textItem;
        public event Action<bool> ValueChanged;

        public ShortCheckBoxControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The state argument is ignored; the event sends the current Checked value instead,
            // whatever state change triggered it.
            _checkBox.StateChanged += x =>
            {
                ValueChanged?.Invoke(_checkBox.Checked);
            };
        }

        public string Name
        {
            set
            {
                _textItem.TextLineRenderer.Text = value;
            }
        }

        public bool Value
        {
            get
            {
                return _checkBox.Checked;
            }

            set
            {
                _checkBox.Checked = value;
            }
        }
        
        public void CheckBox_Up()
        {
            _checkBox.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _checkBox = _sceneObject.FindById<CheckBoxNode>("CheckBox");
            _textItem = _sceneObject.FindById<BitmapTextNode>("TextItem");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string Up = "up";
        }
    }
}
