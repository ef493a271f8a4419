/*
 * Turns a ShortCheckBoxControl into a scroll list item bound to a boolean CheatParam. SetData
 * shows the parameter's name and value, and each later checkbox change is written back into the
 * bound parameter's Data.
 */
using Slots.Common.Models;
using Slots.Common.Scene;
using ZALVETIA.Common.UserInterface;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    public class ShortCheckBoxControlUiControlWrapper : ScrollItemUiControl, IDataView<CheatParam<bool>>
    {
        private readonly ShortCheckBoxControl _control;
        private CheatParam<bool> _model;

        public ShortCheckBoxControlUiControlWrapper(ShortCheckBoxControl control) : base(control)
        {
            _control = control;
        }

        public void SetData(CheatParam<bool> model)
        {
            _model = model;
            _control.Name = model.Name;
            _control.Value = model.Data;
        }

        private void ValueChanged(bool val)
        {
            // SetData must have run first, because _model starts out null.
            _model.Data = val;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            BoundingRect = _control.BoundingRect;
            _control.ValueChanged += ValueChanged;
        }
    }
}
