/*
 * Base for feature bet indicator views. It holds the indicator node and button and republishes
 * button clicks as ButtonPressed. It calls OnIsEnabledChanged only when IsEnabled actually
 * changes. Subclasses draw the view and attach the click handler through SubscribeOnClick.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Components.FeatureBet
{
    public abstract class FeatureBetIndicatorBase : IFeatureBetIndicator
    {
        private bool _isEnabled;
        public event Action ButtonPressed;
        
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Setting the same value again does nothing. Since the field starts false, a first
                // set to false never reaches OnIsEnabledChanged.
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                OnIsEnabledChanged(_isEnabled);
            }
        }
        
        protected readonly ControlNode Indicator;
        protected readonly AbstractButtonNode Button;
        
        public abstract void UpdateView(int featureBetId, long featureBetValue);
        protected abstract void OnIsEnabledChanged(bool value);

        protected FeatureBetIndicatorBase(ControlNode indicator, AbstractButtonNode button)
        {
            Indicator = indicator;
            Button = button;
        }

        /// <summary>
        /// Each true call adds one more handler, so true and false calls must be paired to avoid
        /// duplicate ButtonPressed events.
        /// </summary>
        protected void SubscribeOnClick(bool value)
        {
            if (value)
            {
                Button.Clicked += OnButtonPressed;
            }
            else
            {
                Button.Clicked -= OnButtonPressed;
            }
        }

        protected void OnButtonPressed()
        {
            ButtonPressed?.Invoke();
        }

    }
}
