/*
 * Supplies one slot action that plays the free spin animation for the current spin response and
 * then clears the drawn lines.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot293.FreeSpins
{
    internal class Slot293RespinFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent, ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IReelsLinesObject _renderer;

        public Slot293RespinFreeSpinAnimationComponent(IResponseProvider<SpinResponse> response, IReelsLinesObject renderer, IGameStateMachine<SpinResponse> stm) : base(stm)
        {
            _response = response;
            _renderer = renderer;
        }

        public AbstractIntervalAction GetAction()
        {
            // Built from the response that is current when GetAction is called, not when the
            // action later runs.
            var animation = this.CreateFreeSpinAnimation(_response.Current);
            var clear = new ClearLinesAction(_renderer);

            // The sequence clears the lines only after the animation interval has finished.
            return new SequenceInterval(animation, clear);
        }
    }
}
