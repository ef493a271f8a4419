/*
 * A labelled text field that reports edits through ValueChanged and can be limited to whole
 * numbers. Every text change goes through one handler. In number mode, text that is not empty and
 * cannot be parsed as a long is replaced with the last accepted text and is not reported. Any
 * other change is reported and saved as the last accepted value.
 */
using System;
using Monosyne.Scene.Widgets;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    [SceneResourceAttribute("Dev/Popups/Service/textField.object", AsyncStates.NeedOpenAsync)]
    [NotUniquePerMoment(15)]
    public class TextEditUiControl : UiControl
    {
        private bool _numMode;
        /// <summary>
        /// The last accepted text, put back when number mode rejects an edit; starts as an empty
        /// string.
        /// </summary>
        private string _prevValue = "";
        protected BitmapTextEditNode _counter;
        protected BitmapTextNode _textItem;

        public event Action<string> ValueChanged;

        public TextEditUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _counter.TextLineRenderer.TextChanged += x =>
            {
                if (_numMode)
                {
                    // After "12", typing "12a" fails to parse and puts "12" back. Clearing the
                    // field to "" passes and is reported, and "-5" parses and is accepted.
                    if (!long.TryParse(x, out var l) && !string.IsNullOrEmpty(x))
                    {
                        _counter.TextLineRenderer.Text = _prevValue;
                        // Returning here keeps rejected text from being reported or saved as the
                        // last accepted value.
                        return;
                    }
                }
                ValueChanged?.Invoke(x);
                _prevValue = x;
            };
        }

        public string Name
        {
            set
            {
                _textItem.TextLineRenderer.Text = value;
            }
        }

        public string Text
        {
            get
            {
                return _counter.TextLineRenderer.Text;
            }

            set
            {
                _counter.TextLineRenderer.Text = value;
            }
        }
        /// <summary>
        /// The mode only affects later edits; text already in the field is not checked again.
        /// </summary>
        public void SetNumMode(bool mode)
        {
            _numMode = mode;
        }

        protected override void InitializeComponents()
        {
            _counter = _sceneObject.FindById<BitmapTextEditNode>("Counter");
            _textItem = _sceneObject.FindById<BitmapTextNode>("TextItem");
            base.InitializeComponents();
        }
    }
}
