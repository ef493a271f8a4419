/*
 * Plays the free-spin animation for the current spin response, then clears the drawn win lines, as
 * one sequential interval action.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    internal class Slot275FreeSpinAnimationComponent : FreeSpinAnimationComponent, ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IReelsLinesObject _renderer;

        public Slot275FreeSpinAnimationComponent(IResponseProvider<SpinResponse> response, IReelsLinesObject renderer)
        {
            _response = response;
            _renderer = renderer;
        }

        public AbstractIntervalAction GetAction()
        {
            // The response is read on each call, so the animation reflects the spin current at
            // that moment.
            var animation = CreateFreeSpinAnimation(_response.Current);
            var clear = new ClearLinesAction(_renderer);
            // The clear step starts only after the animation ends, so the lines stay visible while
            // it plays.
            return new SequenceInterval(animation, clear);
        }
    }
}
