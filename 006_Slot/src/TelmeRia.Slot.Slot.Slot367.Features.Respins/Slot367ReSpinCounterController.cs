/*
 * Drives the respin counter display. SetCounter records the latest respin count and writes it to a
 * text node, and it plays a reset animation when the count returns to the maximum. Show switches
 * the counter into either its plain-respin state or its combined free-spins-and-respins state.
 * Both methods pick the layout with the same test: the IsFreeSpins condition holds, or the current
 * response has a positive TotalFreeSpins. They then use the matching text and animation nodes.
 * Scene nodes are looked up lazily on first use, so the scene must be loaded before either method
 * runs.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Counter;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    public class Slot367ReSpinCounterController
    {
        /// <summary>
        /// The reset animation plays when a changed respin count equals 3.
        /// </summary>
        private const int MaxRespins = 3;
        private readonly Lazy<ControlNode> _counter;
        private readonly Lazy<BitmapTextNode> _counterText;

        private readonly ICustomRespinCounterConfig _respinCounterConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Lazy<ControlNode> _counterResetAnim;
        private readonly Lazy<ControlNode> _fsAndRsResetAnim;
        private readonly Lazy<ContainerNode> _fsAndRsCounterContainer;
        /// <summary>
        /// Holds the last count passed to SetCounter. It starts at 0, so the first call can never
        /// trigger Show.
        /// </summary>
        private int _currentCounter;
        private readonly Lazy<BitmapTextNode> _fsInRsCounterText;
        private readonly Lazy<BitmapTextNode> _rsInFreeSpinsCounterText;

        private readonly ICondition _freeSpinCondition;
        public Slot367ReSpinCounterController(
            ISlotSceneProvider sceneProvider,
            ICustomRespinCounterConfig respinCounterConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
        {
            _respinCounterConfig = respinCounterConfig;
            _responseProvider = responseProvider;

            _counter = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(_respinCounterConfig.CounterContainerId));
            _counterText = new Lazy<BitmapTextNode>(() => _counter.Value.FindById<BitmapTextNode>(_respinCounterConfig.ReSpinCounterTxtId));

            _fsAndRsCounterContainer = new Lazy<ContainerNode>(() => _counter.Value.FindById<ContainerNode>(_respinCounterConfig.FreeSpinAndRespinContainerId));
            _fsInRsCounterText = new Lazy<BitmapTextNode>(() => _fsAndRsCounterContainer.Value.FindById<BitmapTextNode>(_respinCounterConfig.CounterTxtId));
            _rsInFreeSpinsCounterText = new Lazy<BitmapTextNode>(() => _fsAndRsCounterContainer.Value.FindById<BitmapTextNode>(_respinCounterConfig.ReSpinCounterTxtId));
            _fsAndRsResetAnim = new Lazy<ControlNode>(() => _fsAndRsCounterContainer.Value.FindById<ControlNode>(_respinCounterConfig.CounterResetAnimContainerId));

            // This node is searched in the whole scene. The free-spins variant with the same id is
            // searched only inside the combined container.
            _counterResetAnim = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(_respinCounterConfig.CounterResetAnimContainerId));
            _freeSpinCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public void SetCounter(int reSpinCount)
        {
            // The counter is shown only when the count rises from a positive value. For example,
            // going from 2 to 3 calls Show, but going from 0 to 3 does not.
            if (_currentCounter < reSpinCount && _currentCounter > 0)
            {
                Show();
            }

            var counterResetAnim = _counterResetAnim.Value;
            var counterTxt = _counterText.Value;

            // In free spins, the combined layout's respin text and reset animation replace the
            // plain ones. Its free-spin text is also refreshed from CurrentFreeSpins on every
            // call.
            if (_freeSpinCondition.IsSatisfied() || _responseProvider.Current.TotalFreeSpins > 0)
            {
                counterResetAnim = _fsAndRsResetAnim.Value;
                counterTxt = _rsInFreeSpinsCounterText.Value;
                _fsInRsCounterText.Value.TextRenderer.Text = _responseProvider.Current.CurrentFreeSpins.ToString();
            }

            // The animation is triggered only by a change to MaxRespins, so repeated calls with 3
            // do not replay it.
            if (reSpinCount != _currentCounter)
            {
                if (reSpinCount == MaxRespins)
                {
                    counterResetAnim.PostStateMachineEvent("show");
                }
            }

            _currentCounter = reSpinCount;
            counterTxt.TextLineRenderer.Text = $"{reSpinCount}";
        }

        public void Show()
        {
            if (_freeSpinCondition.IsSatisfied() || _responseProvider.Current.TotalFreeSpins > 0)
            {
                _counter.Value.PostStateMachineEvent(_respinCounterConfig.CounterFsAndRsShowState);
                _fsInRsCounterText.Value.TextRenderer.Text = _responseProvider.Current.CurrentFreeSpins.ToString();
                _rsInFreeSpinsCounterText.Value.TextRenderer.Text = _responseProvider.Current.ReSpinCount.ToString();
            }
            else
            {
                _counter.Value.PostStateMachineEvent(_respinCounterConfig.CounterRsShowState);
            }
        }
    }
}
