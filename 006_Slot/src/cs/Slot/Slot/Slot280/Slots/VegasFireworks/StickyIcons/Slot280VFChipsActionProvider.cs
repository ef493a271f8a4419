/*
 * Builds the win presentation for sticky chips. It picks the positions from the current spin
 * response, or falls back to the keys of the caller's sticked-icon dictionary. For each position
 * it asks the sticky control for one win action, adds the win sound, and runs all of them together
 * in a single parallel interval.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot280.Slots.VegasFireworks.StickyIcons
{
    internal class Slot280VFChipsActionProvider
    {
        private readonly ISlot280VFStickyControl _stickyControl;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot280VFChipsInfoProvider _chipsInfoProvider;

        public Slot280VFChipsActionProvider(ISlot280VFStickyControl stickyControl, IResponseProvider<SpinResponse> responseProvider, Slot280VFChipsInfoProvider chipsInfoProvider)
        {
            _stickyControl = stickyControl;
            _responseProvider = responseProvider;
            _chipsInfoProvider = chipsInfoProvider;
        }

        public AbstractIntervalAction GetWinAction(IDictionary<int, double> stickedIcons, List<List<int>> viewReels)
        {
            var stickyIndexes = _responseProvider.Current.StickyIndexes;

            // When the response has no sticky indexes, the keys are copied into a new list. That
            // way the in-place Sort below never works on the dictionary. When the response does
            // supply the list, Sort reorders that list itself.
            if (stickyIndexes.IsNullOrEmpty())
            {
                stickyIndexes = new List<int>(stickedIcons.Select(x => x.Key));
            }

            var updatedChips = _chipsInfoProvider.GetUpdatedChips();

            var actions = new List<AbstractIntervalAction>();

            // Sorting adds the actions in ascending position order, for example 7, 2, 11 becomes
            // 2, 7, 11.
            stickyIndexes.Sort();
            foreach (var position in stickyIndexes)
            {
                // A chip counts as updated only when the current response reports a dynamic icon
                // with a positive id at this position.
                var updated = updatedChips.Contains(position);
                var iconIndex = viewReels.GetIndex(position);
                var jackpotId = _chipsInfoProvider.GetJackpotId(iconIndex.DrawableIndex);
                actions.Add(_stickyControl.GetWinAction(position, jackpotId, updated));
            }

            actions.Add(_stickyControl.GetWinSound());

            return new ParallelInterval(actions);
        }
    }
}
