/*
 * Drives one tagged bonus reel's scene nodes by posting state machine events and by setting the
 * counter text. Each node id is a fixed prefix plus the tag, so tag "left" gives
 * "bonus_reel_left". Nodes are looked up only on first use, so the scene must be loaded before any
 * method runs.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    public class Slot356BonusReelUiController
    {
        private Lazy<ControlNode> _bonusReelNode;
        private Lazy<AbstractTextRendererNode> _bonusReelCounterText;

        private Lazy<ControlNode> _multiplierPrizeNode;
        private Lazy<ControlNode> _coinsPrizeNode;

        public Slot356BonusReelUiController(string tag, ISlotSceneProvider sceneProvider)
        {
            _bonusReelNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("bonus_reel_" + tag));
            // The counter text is searched inside the bonus reel node, so resolving the text also
            // resolves that node.
            _bonusReelCounterText = new Lazy<AbstractTextRendererNode>(() => _bonusReelNode.Value.FindById<AbstractTextRendererNode>("bonus_txt"));

            _multiplierPrizeNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("bonus_multi_" + tag));
            _coinsPrizeNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("coins_win_" + tag));
        }

        public void Default()
        {
            _bonusReelNode.Value.PostStateMachineEvent("default");
        }

        public void Win()
        {
            _bonusReelNode.Value.PostStateMachineEvent("win");
        }

        public void WinMultiplier(string multiplier)
        {
            // The event name embeds the multiplier text, so "3" posts "anim_x3". The node's state
            // machine needs an event for every multiplier that is passed.
            _multiplierPrizeNode.Value.PostStateMachineEvent("anim_x" + multiplier);
        }

        public void SetCounter(string value)
        {
            _bonusReelCounterText.Value.TextRenderer.Text = value;
        }

        public void DefaultMultiplier(string multiplier)
        {
            _multiplierPrizeNode.Value.PostStateMachineEvent("default");
        }

        public void WinCoins(string multiplier)
        {
            // The same pattern applies here, so "2" posts "x2_coins".
            _coinsPrizeNode.Value.PostStateMachineEvent("x" + multiplier + "_coins");
        }

        public void DefaultCoins()
        {
            _coinsPrizeNode.Value.PostStateMachineEvent("default");
        }

        public void AnimCoins()
        {
            _coinsPrizeNode.Value.PostStateMachineEvent("coins");
        }
    }
}
