/*
 * Drives one jackpot slot on the panel. Its text shows the current total bet value times a fixed
 * multiplier, and the node's state machine plays its win animation.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    internal class Slot263JackpotItem
    {
        private string JackpotItemPattern => "jackpot_item_{0}";

        private readonly double _multiplier;
        private readonly ControlNode _node;
        private readonly TextRendererNode _text;
        private readonly GameFeatureManager _betManager;

        public Slot263JackpotItem(int jackpotId, ControlNode scene, double multiplier, GameFeatureManager betManager)
        {
            _multiplier = multiplier;
            _betManager = betManager;
            // The node id comes from the position index, e.g. 2 gives jackpot_item_2. The text
            // node jp_txt is looked up inside it.
            _node = scene.FindById<ControlNode>(string.Format(JackpotItemPattern, jackpotId));
            _text = _node.FindById<TextRendererNode>("jp_txt");
        }

        public void Update()
        {
            // Reads TotalFeatureValue at call time. Example: 100 times multiplier 50 shows 5000
            // through ToCommaSeparatedString.
            SetValue(_betManager.TotalFeatureValue * _multiplier);
        }

        private void SetValue(double value)
        {
            _text.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// The Task version awaits the anim event; ShowAnim posts the same event without waiting.
        /// </summary>
        public Task ShowAnimAsync()
        {
            return _node.PostStateMachineEventAsync("anim");
        }
        
        public void ShowAnim()
        {
            _node.PostStateMachineEvent("anim");
        }
    }
}
