/*
 * Builds one parallel action per call. It plays the falling animation of every reel whose visible
 * icons include any of the three walking wild icons from the free spins config.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;

namespace TelmeRia.Slot.Slot.Slot268.FreeSpin
{
    /// <summary>In a free spin the walking wilds of the free spins fall onto the reels that hold them.</summary>
    public class Slot268FallingWildsController
    {
        private readonly Slot268FallingWildsAnimationProvider _animationProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot268FreeSpinConfig _config;

        public Slot268FallingWildsController(Slot268FallingWildsAnimationProvider animationProvider,
            IResponseProvider<SpinResponse> responseProvider, ISlot268FreeSpinConfig config)
        {
            _animationProvider = animationProvider;
            _responseProvider = responseProvider;
            _config = config;
        }

        public AbstractIntervalAction GetAction()
        {
            // Right-to-left, left-to-right and collide wilds all trigger a fall.
            var wilds = new[] { _config.RightToLeftIconId, _config.LeftToRightIconId, _config.CollideIconId };
            var reels = _responseProvider.Current?.ViewReels;
            // Without a current response or its view reels, an action that does nothing is
            // returned.
            if (reels == null)
            {
                return new EmptyIntervalAction();
            }

            // The appended empty action means the array always has at least one entry, even when
            // no reel holds a wild. For example, wilds on reels 1 and 3 give three entries: the
            // falls for 1 and 3, then the empty action.
            return new ParallelInterval(Enumerable.Range(0, reels.Count)
                .Where(reel => reels[reel].Any(wilds.Contains))
                .Select(_animationProvider.GetAnimation)
                .Concat(new[] { new EmptyIntervalAction() })
                .ToArray());
        }
    }
}
