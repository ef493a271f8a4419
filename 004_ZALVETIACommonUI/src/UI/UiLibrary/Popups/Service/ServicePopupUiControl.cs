/*
 * Base for the option rows of the service popup. It holds an active flag that raises
 * OptionStateChanged only when the value really changes, and an untyped Value slot that callers
 * can attach to a row.
 */
using System;
using Monosyne.Scene.Container;
using Monosyne.Scene.Widgets;
using Slots.Common.Screen;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.Service
{
    public abstract class ServicePopupUiControl : UiControl
    {
        private bool _isActive;

        public event Action<bool> OptionStateChanged;

        public virtual bool IsActive
        {
            get => _isActive;
            set
            {
                // Setting the same value twice raises the event only once.
                if (value != _isActive)
                {
                    _isActive = value;
                    OptionStateChanged?.Invoke(_isActive);
                }
            }
        }

        protected ServicePopupUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public object Value { get; set; }
    }
}
