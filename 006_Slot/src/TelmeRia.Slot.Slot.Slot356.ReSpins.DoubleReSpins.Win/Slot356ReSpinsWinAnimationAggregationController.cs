/*
 * Routes each win, multiplier and coin animation call to the per-side animation controller chosen
 * by tag, so one object serves both slots of the double re-spins. Controllers are keyed by their
 * own SlotSide when this object is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win
{
    public class Slot356ReSpinsWinAnimationAggregationController
    {
        private readonly IDictionary<string, ISlot356ReSpinsWinAnimationController> _dictionary;

        
        public Slot356ReSpinsWinAnimationAggregationController(params ISlot356ReSpinsWinAnimationController[] controllers)
        {
            // Two controllers with the same SlotSide make ToDictionary throw ArgumentException.
            _dictionary = controllers.ToDictionary(i => i.SlotSide, i => i);
        }

        public AbstractNode GetCoinsAnimationAndMoveToFooter(string tag)
        {
            // A tag with no matching controller throws KeyNotFoundException, here and in every
            // method below.
            return _dictionary[tag].GetCoinsAnimationAndMoveToFooter();
        }

        public Task ShowWinAnimationAsync(string tag, CancellationToken token)
        {
            return _dictionary[tag].ShowWinAnimationAsync(token);
        }

        public Task ShowMultiplierWinAnimationAsync(string tag, int multiplier, CancellationToken token)
        {
            return _dictionary[tag].ShowMultiplierWinAnimationAsync(multiplier, token);
        }

        public Task ShowCoinsMultiplierAnimationAsync(string tag, int multiplier, CancellationToken token)
        {
            return _dictionary[tag].ShowCoinsMultiplierAnimationAsync(multiplier, token);
        }

        public Task ShowMultiplierAnimationAsync(string tag, int multiplier, CancellationToken token)
        {
            return _dictionary[tag].ShowMultiplierAnimationAsync(multiplier, token);
        }

        public Task ShowCoinsAnimationAsync(string tag, CancellationToken token)
        {
            return _dictionary[tag].ShowCoinsAnimationAsync(token);
        }
    }
}
