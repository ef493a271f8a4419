/*
 * Routes bonus reel queries and actions to the facade whose Tag matches the given string. The tag
 * lookup is built once at construction and is the only state this class keeps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356BonusReelAggregationController
    {
        private readonly IDictionary<string, Slot356BonusReelControllerFacade> _controllers;

        public Slot356BonusReelAggregationController(params Slot356BonusReelControllerFacade[] controllers)
        {
            // Building the lookup throws if two facades share a Tag. After that, any call with an
            // unknown tag throws KeyNotFoundException.
            _controllers = controllers.ToDictionary(i => i.Tag, i => i);
        }

        public bool IsBonusReelActive(string tag)
        {
            return _controllers[tag].IsBonusReelActive();
        }

        public System.Threading.Tasks.Task SpinBonusReelAsync(string tag, CancellationToken token)
        {
            return _controllers[tag].SpinBonusReelAsync(token);
        }

        public System.Threading.Tasks.Task ProcessWinAsync(string tag, CancellationToken token)
        {
            return _controllers[tag].ProcessWinAsync(token);
        }
    }
}
