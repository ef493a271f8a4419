/*
 * Writes the current and total free spins numbers into two text nodes inside the free spins
 * counter component. All three lookups are Lazy: the counter node is found by its configured name
 * and the text nodes by their configured ids beneath it. Nothing is searched until the first
 * update. Each text lookup resolves the counter node first, and later updates reuse the found
 * nodes.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot273.FreeSpins;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot273.FreeSpins
{
    public class Slot273FreeSpinsAccumulatorController
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot273FreeSpinsConfig _config;
        private readonly Lazy<AbstractTextRendererNode> _currentFreeSpinsAmountTextObject;
        private readonly Lazy<AbstractNode> _freeSpinsCounter;
        private readonly Lazy<AbstractTextRendererNode> _totalFreeSpinsAmountTextObject;

        public Slot273FreeSpinsAccumulatorController(ISlotSceneProvider slotSceneProvider,
            Slot273FreeSpinsConfig config)
        {
            _slotSceneProvider = slotSceneProvider;
            _config = config;

            _freeSpinsCounter = new Lazy<AbstractNode>(() => _slotSceneProvider.SlotScene.FindById<AbstractNode>(_config.CounterComponentName));
            _currentFreeSpinsAmountTextObject = new Lazy<AbstractTextRendererNode>(() => 
                _freeSpinsCounter.Value.FindById<AbstractTextRendererNode>(_config.CounterTextNodeCurrent));
            _totalFreeSpinsAmountTextObject = new Lazy<AbstractTextRendererNode>(() => 
                _freeSpinsCounter.Value.FindById<AbstractTextRendererNode>(_config.CounterTextNodeTotal));
        }

        /// <summary>
        /// Parameters come in total-then-current order, so callers must pass the total first or the
        /// two numbers swap on screen.
        /// </summary>
        public void UpdateFreeSpinsWinAmount(string totalFreeSpinsAmountText, string currentFreeSpinsAmountText)
        {
            _totalFreeSpinsAmountTextObject.Value.TextRenderer.Text = totalFreeSpinsAmountText;
            _currentFreeSpinsAmountTextObject.Value.TextRenderer.Text = currentFreeSpinsAmountText;
        }
    }
}
