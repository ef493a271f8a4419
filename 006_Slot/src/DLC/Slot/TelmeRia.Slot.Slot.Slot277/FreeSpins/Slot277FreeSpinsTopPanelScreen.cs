/*
 * Wraps the nodes of the free-spins top panel scene and writes text and state events to them.
 * Every node is found lazily by an id from the free-spins config. The panel node is looked up in
 * the slot scene on first use, and each text field is then looked up under that panel, so
 * construction touches no scene. Each setter formats one value and replaces one field's text.
 */
using System;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsTopPanelScreen
    {
        private readonly Lazy<AbstractNode> _freeSpinsTopPanelScene;
        private readonly Lazy<BitmapTextNode> _freeSpinsCounter;
        private readonly Lazy<BitmapTextNode> _freeSpinsPrize;
        private readonly Lazy<BitmapTextNode> _freeSpinsMultiplier;
        private readonly Lazy<BitmapTextNode> _freeSpinsBet;
        private readonly Lazy<BitmapTextNode> _freeSpinsWildsCounter;

        public Slot277FreeSpinsTopPanelScreen
            (ISlotSceneProvider slotSceneProvider, Slot277FreeSpinsConfig freeSpinsConfig)
        {
            // Lazy runs each lookup once and keeps the result for the lifetime of the screen, so
            // every field lookup depends on this panel lookup first.
            _freeSpinsTopPanelScene = new Lazy<AbstractNode>(() => slotSceneProvider
                .SlotScene.FindById<AbstractNode>(freeSpinsConfig.TopPanelNodeId));

            _freeSpinsPrize = new Lazy<BitmapTextNode>(() => _freeSpinsTopPanelScene.Value
                .FindById<BitmapTextNode>(freeSpinsConfig.TotalWinFieldId));

            _freeSpinsCounter = new Lazy<BitmapTextNode>(() => _freeSpinsTopPanelScene.Value
                .FindById<BitmapTextNode>(freeSpinsConfig.CurrentSpinsCounterId));

            _freeSpinsMultiplier = new Lazy<BitmapTextNode>(() => _freeSpinsTopPanelScene.Value
                .FindById<BitmapTextNode>(freeSpinsConfig.CurrentMultiplierId));

            _freeSpinsBet = new Lazy<BitmapTextNode>(() => _freeSpinsTopPanelScene.Value
                .FindById<BitmapTextNode>(freeSpinsConfig.TotalBetNodeId));

            _freeSpinsWildsCounter = new Lazy<BitmapTextNode>(() => _freeSpinsTopPanelScene.Value
                .FindById<BitmapTextNode>(freeSpinsConfig.WildsCounterNodeId));
        }

        public void SetFreeSpinsCounter(int count)
        {
            _freeSpinsCounter.Value.TextRenderer.Text = count.ToString();
        }

        public void SetFreeSpinPrize(long prizeAmount)
        {
            // An amount of 0 or less clears the field instead of showing zero, and the reset
            // workers rely on this by passing 0.
            _freeSpinsPrize.Value.TextRenderer.Text = prizeAmount > 0
                ? prizeAmount.ToCommaSeparatedString()
                : string.Empty;
        }

        public void SetFreeSpinsMultiplier(double multiplier)
        {
            // The X suffix follows the comma-separated form of the multiplier.
            _freeSpinsMultiplier.Value.TextRenderer.Text = multiplier.ToCommaSeparatedString() + "X";
        }

        public void SetBetValue(long bet)
        {
            // The bet uses the shortened format, while the prize uses the comma-separated one.
            _freeSpinsBet.Value.TextRenderer.Text = bet.ToShortenedString();
        }

        public void SetWildsCounter(int count)
        {
            _freeSpinsWildsCounter.Value.TextRenderer.Text = count.ToString();
        }

        public void SetPanelState(string stateId)
        {
            // The id is sent as a state machine event to the panel node, so it must match an event
            // that the panel's state machine knows.
            _freeSpinsTopPanelScene.Value.PostStateMachineEvent(stateId);
        }
    }
}
