/*
 * Shows one profile statistic. Initialize resets the container to the state it had at
 * construction, posts the requested state and fills the value and days texts.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfileNew
{
    internal class StatisticView
    {
        private readonly ControlNode _container;
        private readonly BitmapTextNode _valueTxt;
        private readonly BitmapTextNode _daysTxt;
        private readonly string _defaultState;

        public StatisticView(ControlNode container, BitmapTextNode valueTxt, BitmapTextNode daysTxt)
        {
			_container = container;
            _valueTxt = valueTxt;
            _daysTxt = daysTxt;
            // The state active at construction is remembered as the empty state that SetEmpty
            // returns to.
            _defaultState = _container.GetActiveStateId();
        }

        public void Initialize(string stateName, string value, string days)
        {
			SetEmpty();
			_container.PostStateMachineEvent(stateName);
			// The text's current content is the format template, so the scene text needs a {0}
			// placeholder; for example, "{0} coins" with value "12" becomes "12 coins".
			_valueTxt.TextRenderer.Text = string.Format(_valueTxt.TextRenderer.Text, value);
			_daysTxt.TextRenderer.Text = string.Format(_daysTxt.TextRenderer.Text, days);
		}

        public void SetEmpty()
        {
            _container.PostStateMachineEvent(_defaultState);
        }
    }
}
