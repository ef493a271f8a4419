/*
 * Runs the stop actions of the double-respin bonus reels on the frame pulse, either all together
 * or one chosen by id. Providers are keyed by their ActionType, which is the bonus reel id as a
 * string.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Linq;
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot356.Actions.Bonus
{
    public class Slot356DoubleRsBonusReelStopActionController
    {
        private readonly IFramePulse _framePulse;
        private readonly Dictionary<string, ISlotActionProvider<string>> _providers;

        public Slot356DoubleRsBonusReelStopActionController(
            IFramePulse framePulse,
            params ISlotActionProvider<string>[] bonusReelActionProviders)
        {
            _framePulse = framePulse;
            // ToDictionary throws on a duplicate ActionType, so each bonus reel id must be unique.
            _providers = bonusReelActionProviders.ToDictionary(i => i.ActionType, i => i);
        }

        public Task StopAsync(CancellationToken token)
        {
            // Every provider's stop action runs in parallel. The task ends when all of them finish
            // or when the token cancels.
            return _framePulse.StartActionAsync(new ParallelInterval(_providers.Values.Select(i => i.GetAction()).ToList()), token).WithCancellation(token);
        }

        public Task StopAsync(string id, CancellationToken token)
        {
            // An unknown id throws KeyNotFoundException.
            return _framePulse.StartActionAsync(_providers[id].GetAction(), token).WithCancellation(token);
        }
    }
}
