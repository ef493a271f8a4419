/*
 * Shows a numeric counter in the slot scene. The counter node and its text child are looked up by
 * the given id the first time a public method finds the scene loaded. Until then every call
 * returns without effect, so neither the value nor a show or hide is remembered.
 */
using TelmeRia.Shared.Slot.Counters;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot236.Counters
{
    public class Slot236Counter : ICounter
    {
        private bool _isInitialized;
        
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly string _counterId;
        
        private AbstractTextRendererNode _text;
        private ControlNode _counter;

        public long CurrentValue { get; private set; }

        public Slot236Counter(ISlotSceneProvider sceneProvider, string counterId)
        {
            _sceneProvider = sceneProvider;
            _counterId = counterId;
        }

        /// <summary>
        /// Caches the nodes once, and after that the lookups are never repeated. A null scene
        /// yields false so a later call can try again.
        /// </summary>
        private bool TryInitialize()
        {
            if (_isInitialized) return true;
            if (_sceneProvider.SlotScene == null) return false;
            
            _counter = _sceneProvider.SlotScene.FindById<ControlNode>(_counterId);
            _text = _counter.FindById<AbstractTextRendererNode>("win_spins_text");

            _isInitialized = true;
            return true;
        }
        
        public void SetCount(long value)
        {
            if (!TryInitialize()) return;
            
            CurrentValue = value;
            _text.TextRenderer.Text = CurrentValue.ToString();
        }

        public void Show()
        {
            if (!TryInitialize()) return;
            _counter.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            if (!TryInitialize()) return;
            _counter.PostStateMachineEvent("default");
        }
    }
}
