/*
 * Manages the re-spin panels: a counter on the re-spin indicator and win amounts on separate
 * silver and gold bag panels. Every node is resolved lazily from the slot scene, with the text
 * nodes searched for inside their panels. The class also keeps the last shown counter and amounts,
 * so updates can compare against or add to what is displayed.
 */
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.Panel
{
    public class Slot339ReSpinPanel
    {
        private readonly Lazy<ControlNode> _respinIndicatorPanel;
        private readonly Lazy<ControlNode> _silverBagPanel;
        private readonly Lazy<ControlNode> _goldBagPanel;
        private readonly Lazy<BitmapTextNode> _respinCounterTxt;
        private readonly Lazy<BitmapTextNode> _silverBagWinTxt;
        private readonly Lazy<BitmapTextNode> _goldBagWinTxt;
        private readonly ISlotSceneProvider _sceneProvider;

        /// <summary>
        /// CurrentReSpins starts at 0, so the first UpdateReSpinCounter call with a positive count
        /// plays the animation.
        /// </summary>
        public int CurrentReSpins { get; private set; }
        public long GoldPanelAnount { get; private set; }
        public long SilverPanelAnount { get; private set; }

        public Slot339ReSpinPanel(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;

            _respinIndicatorPanel = new Lazy<ControlNode>(
                () => _sceneProvider.SlotScene.FindById<ControlNode>("respin_indicator"));

            _respinCounterTxt = new Lazy<BitmapTextNode>(
                () => _respinIndicatorPanel.Value.FindById<BitmapTextNode>("respin_result"));

            _silverBagPanel = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("silver_bag_panel"));

            _silverBagWinTxt = new Lazy<BitmapTextNode>(
                () => _silverBagPanel.Value.FindById<BitmapTextNode>("silver_counter"));

            _goldBagPanel = new Lazy<ControlNode>(
                () => sceneProvider.SlotScene.FindById<ControlNode>("gold_bag_panel"));

            _goldBagWinTxt = new Lazy<BitmapTextNode>(
                () => _goldBagPanel.Value.FindById<BitmapTextNode>("gold_counter"));
        }

        public void UpdateReSpinCounter(int respins)
        {
            _respinCounterTxt.Value.TextRenderer.Text = respins.ToString();

            // The indicator animates only when the count rises; going from 3 to 3, or from 3 to 2,
            // just changes the text.
            if (CurrentReSpins < respins)
            {
                _respinIndicatorPanel.Value.PostStateMachineEvent("anim");
            }

            CurrentReSpins = respins;
        }

        /// <summary>
        /// Sets the text and the stored count but never animates, even when the count rises.
        /// </summary>
        public void SetReSpinCounter(int respins)
        {
            _respinCounterTxt.Value.TextRenderer.Text = respins.ToString();
            CurrentReSpins = respins;
        }

        public void SetSilverWinAmount(long amount)
        {
            // The stored amount stays raw while the text shows the shortened form; each call plays
            // the panel's animation even if the amount is unchanged.
            SilverPanelAnount = amount;
            _silverBagWinTxt.Value.TextRenderer.Text = amount.ToShortenedString();
            _silverBagPanel.Value?.PostStateMachineEvent("anim");
        }

        public void SetGoldenWinAmount(long amount)
        {
            GoldPanelAnount = amount;
            _goldBagWinTxt.Value.TextRenderer.Text = amount.ToShortenedString();
            _goldBagPanel.Value?.PostStateMachineEvent("anim");
        }

        public void AddGoldenWinAmount(long amount)
        {
            // Adds to the stored gold amount, not to the text, so with 100 stored, adding 50 shows
            // and stores 150.
            SetGoldenWinAmount(GoldPanelAnount + amount);
        }
    }
}
