/*
 * Binds a TextEditUiControl in number mode to a long CheatParam as a scroll item. SetData shows
 * the name and value, and each accepted edit is parsed back into the parameter, with an empty
 * field stored as 0.
 */
using Slots.Common.Models;
using Slots.Common.Scene;
using ZALVETIA.Common.UserInterface;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    public class TextEditUiControlNumberWrapper : ScrollItemUiControl, IDataView<CheatParam<long>>
    {
        private readonly TextEditUiControl _control;
        private CheatParam<long> _model = new CheatParam<long>(0, "");

        public TextEditUiControlNumberWrapper(TextEditUiControl control) : base(control)
        {
            _control = control;
        }

        public void SetData(CheatParam<long> model)
        {
            _model = model;
            _control.Name = model.Name;
            _control.Text = model.Data.ToString();
            _control.SetNumMode(true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            BoundingRect = _control.BoundingRect;
            _control.ValueChanged += ValueChanged;
        }

        private void ValueChanged(string value)
        {
            // For "42" Data becomes 42, and for "" it becomes 0.
            _model.Data = string.IsNullOrEmpty(value) ? 0 : long.Parse(value);
        }
    }
}
