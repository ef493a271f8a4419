/*
 * Rewrites each reel's win tape before the base enumerator stores it. Empty icon ids are replaced,
 * and the replacement depends on whether the current spin is a re-spin. Outside re-spins, each
 * empty cell gets a random high icon, so cells can differ. During re-spins, empties become the
 * re-spin empty icon and the first configured wild becomes the cash icon.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext.Utils;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Configs;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot367.Icons
{
    public class Slot367IconEnumerator : DefaultIconEnumerator
    {
        private readonly Slot367MainConfig _config;
        private readonly IResponseCondition<SpinResponse> _reSpinCondition;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot367IconEnumerator(Slot367MainConfig config, int reelCount, int lineCount,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider) :
            base(reelCount, lineCount)
        {
            _config = config;
            _responseProvider = responseProvider;
            _reSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // Copied to an array so the replacement can write in place without altering the
            // caller's sequence.
            int[] array = tapes.ToArray();
            ReplaceEmptySpaces(array);
            base.SetWinTapes(reel, array);
        }

        private void ReplaceEmptySpaces(IList<int> icons)
        {
            // Evaluated once per reel call, not per icon, using the current and previous
            // responses.
            bool isRespin = _reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);

            for (var index = 0; index < icons.Count; index++)
            {
                if (icons[index] == _config.Icons.EmptyIconId)
                {
                    icons[index] = isRespin ? _config.Icons.RespinEmptyIconId : _config.Icons.HighIcons.RandomElement();
                }

                // This check runs after the empty-space replacement on the same cell. Only the
                // first id in WildIcons is converted, and other wild ids pass through unchanged.
                if (isRespin && icons[index] == _config.Icons.WildIcons[0])
                {
                    icons[index] = _config.Icons.RespinCashIconId;
                }
            }
        }
    }
}
