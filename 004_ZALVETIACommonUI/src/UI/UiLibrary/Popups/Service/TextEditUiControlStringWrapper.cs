/*
 * Binds a TextEditUiControl in free-text mode to a string CheatParam as a scroll item. SetData
 * shows the parameter's name and text and turns number filtering off. Every edit the control
 * reports is stored unchanged as the parameter's Data.
 */
using Slots.Common.Models;
using Slots.Common.Scene;
using ZALVETIA.Common.UserInterface;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    public class TextEditUiControlStringWrapper : ScrollItemUiControl, IDataView<CheatParam<string>>
    {
        private readonly TextEditUiControl _control;
        private CheatParam<string> _model = new CheatParam<string>("", "");

        public TextEditUiControlStringWrapper(TextEditUiControl control) : base(control)
        {
            _control = control;
        }

        public void SetData(CheatParam<string> model)
        {
            _model = model;
            _control.Name = model.Name;
            _control.Text = model.Data;
            _control.SetNumMode(false);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            BoundingRect = _control.BoundingRect;
            _control.ValueChanged += ValueChanged;
        }

        private void ValueChanged(string value)
        {
            _model.Data = value;
        }
    }
}
