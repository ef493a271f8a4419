/*
 * Shows a re-spin counter in the slot scene. Slot320RespinsCounter finds the panel and text nodes
 * by id ("respin_panel" and "respin_txt" unless others are passed), writes the count text, and
 * posts state machine events to the panel. Slot320RespinsCounterController keeps the count and
 * drives that view from the current SpinResponse. InitCounter loads ReSpinCount and shows the
 * panel. WinAnimation plays "win" only when the response holds more re-spins than the stored
 * count. Hide posts "default".
 */
using System;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot320.RespinsCounter
{
    public class Slot320RespinsCounter : IDisposable
    {
        /// <summary>
        /// Because these are Lazy, the scene lookups run on first use rather than in the
        /// constructor, so the counter can be built before the nodes are needed.
        /// </summary>
        private readonly Lazy<AbstractNode> _counter;
        private readonly Lazy<BitmapTextNode> _currentCountTxt;

        private readonly string _counterId = "respin_panel";

        private readonly string _counterTxtId = "respin_txt";

        public Slot320RespinsCounter(ISlotSceneProvider sceneProvider, string counterId = null, string counterTextId = null)
        {
            // Only null falls back to the default id. Any other value, including an empty string,
            // is used as given.
            _counterId = counterId ?? _counterId;
            _counterTxtId = counterTextId ?? _counterTxtId;

            _counter = new Lazy<AbstractNode>(() =>
                sceneProvider.SlotScene.FindById(_counterId));

            _currentCountTxt =
                new Lazy<BitmapTextNode>(() =>
                    sceneProvider.SlotScene.FindById<BitmapTextNode>(_counterTxtId));
        }

        public void SetCurrentCounter(int count)
        {
            _currentCountTxt.Value.TextRenderer.Text = count.ToString();
        }

        public void SetState(string state)
        {
            _counter.Value.PostStateMachineEvent(state);
        }

        public void Dispose()
        {
            _counter.DisposeLazy();
            _currentCountTxt.DisposeLazy();
        }
    }

    public class Slot320RespinsCounterController
    {
        private readonly Slot320RespinsCounter _counter;
        private readonly IResponseProvider<SpinResponse> _spinResponse;

        private int _totalReSpinCount = 0;

        public int CurrentCounter => _totalReSpinCount;

        public Slot320RespinsCounterController(Slot320RespinsCounter counter, IResponseProvider<SpinResponse> spinResponse)
        {
            _counter = counter;
            _spinResponse = spinResponse;
        }

        public void WinAnimation()
        {
            // Example: the stored count is 3 and the response has ReSpinCount 5, so "win" is
            // posted. With 5 and 5, or 6 and 5, nothing happens.
            if (CurrentCounter < _spinResponse.Current.ReSpinCount)
            {
                _counter.SetState("win");
            }
        }

        public void UpdateRespinsCounter(int count)
        {
            // The stored value and the displayed text are updated together, and WinAnimation
            // compares against the stored value.
            _totalReSpinCount = count;
            _counter.SetCurrentCounter(_totalReSpinCount);
        }

        public void Hide()
        {
            _counter.SetState("default");
        }

        public void InitCounter()
        {
            _totalReSpinCount = _spinResponse.Current.ReSpinCount;
            _counter.SetCurrentCounter(_totalReSpinCount);

            Show();
        }

        public void Show()
        {
            _counter.SetState("show");
        }

        public void ClearCounter()
        {
            // After clearing, the stored count is 0, so any positive ReSpinCount in the next
            // response makes WinAnimation post "win".
            _totalReSpinCount = 0;
            _counter.SetCurrentCounter(_totalReSpinCount);
        }
    }
}
