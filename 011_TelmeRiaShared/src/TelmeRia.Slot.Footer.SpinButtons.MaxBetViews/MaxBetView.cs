/*
 * Max-bet button with a toggled look. It picks one of four state names from the enabled and toggle
 * flags, and remembers the last enabled value so SetToggleState can post the look again.
 */
using Monosyne.Scene.V3.Widgets;


namespace TelmeRia.Slot.Footer.SpinButtons.MaxBetViews
{
    public class MaxBetView : ButtonView
    {
        public const string UpState = "up_max_bet";
        public const string DisState = "dis_max_bet";

        public const string UpToggleState = "up_tougle_max_bet";
        public const string DisToggleState = "dis_tougle_max_bet";

        bool _isToggled;

        /// <summary>
        /// This starts true, so SetToggleState before any Enable call posts an "up" variant.
        /// </summary>
        bool _isEnabled = true;

        public MaxBetView(ButtonNode button) : base(button)
        {
        }

        protected override string GetState(bool isEnabled)
        {
            if (!isEnabled)
            {
                return _isToggled ? DisToggleState : DisState;
            }
            else
            {
                return _isToggled ? UpToggleState : UpState;
            }
        }

        public override void Enable(bool isEnabled)
        {
            // Unlike the base class, this posts the state before changing touchability, and it
            // stores the flag for later reposts.
            PostEvent(GetState(isEnabled));

            IsTouchable = _isEnabled = isEnabled;
        }

        public void SetToggleState(bool toggle)
        {
            // For example, after Enable(false), SetToggleState(true) posts DisToggleState and
            // keeps the button untouchable.
            _isToggled = toggle;

            Enable(_isEnabled);
        }
    }
}
