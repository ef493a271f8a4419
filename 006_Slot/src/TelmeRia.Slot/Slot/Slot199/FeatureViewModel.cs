using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199
{
    /// <summary>
    /// A feature of slot 199's market panel: its root node (where the particle flies), the count it shows and its win
    /// animation (the state "win" is a guess).
    /// </summary>
    public class FeatureViewModel
    {
        private readonly BitmapTextNode _countText;

        public FeatureViewModel(ControlNode root, BitmapTextNode countText)
        {
            Root = root;
            _countText = countText;
        }

        public ControlNode Root { get; }

        public int Count { get; private set; }

        public void SetCount(int count)
        {
            Count = count;
            if (_countText != null)
            {
                _countText.TextRenderer.Text = count.ToString();
            }
        }

        public AbstractIntervalAction GetWinAction() => Root?.PostStateMachineEventAndWait("win");
    }
}
