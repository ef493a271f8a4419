/*
 * Replaces every respin colour icon in the spun reels with a single chosen icon id, then hands the
 * reels to the default enumerator. SetSwitchIconsParams must be called first, because until then
 * the replacement id is int's default value.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    public class Slot199ReSpinIconEnumerator : DefaultIconEnumerator
    {
        private readonly int[] _regularIconsId;
        private int _newIconsIds;

        public Slot199ReSpinIconEnumerator(int reelCount, int lineCount, Slot199ReSpinsConfig config)
            : base(reelCount, lineCount)
        {
            // Only the mapping's values are kept. These are the ids that are searched for and
            // overwritten.
            _regularIconsId = config.ReSpinModeColorIconsReplaceMapping.Values.ToArray();
        }

        public void SetSwitchIconsParams(int newIconsIds)
        {
            _newIconsIds = newIconsIds;
        }

        public override void SetSpinedReels(List<List<int>> spinedReels)
        {
            var points = spinedReels.Find(_regularIconsId);
            // The reel lists are changed in place, so the caller's list also holds the replaced
            // ids.
            points.ForEach(i => spinedReels[i.Reel][i.Line] = _newIconsIds);
            base.SetSpinedReels(spinedReels);
        }
    }
}
