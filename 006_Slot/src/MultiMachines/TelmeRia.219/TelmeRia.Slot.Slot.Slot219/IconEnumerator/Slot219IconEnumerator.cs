/*
 * Wraps the default reel icon sequence and swaps any icon that the replace rule flags as a random
 * wild for the icon the rule returns. All other icons pass through unchanged.
 */
using TelmeRia.Slot.Slot.Slot178.Animation;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot219.IconEnumerator
{
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    internal class Slot219IconEnumerator : DefaultIconEnumerator
    {
        private readonly IIconReplaceRule _replaceRule;

        public Slot219IconEnumerator(int reelCount, int lineCount, IIconReplaceRule replaceRule)
            : base(reelCount, lineCount)
        {
            _replaceRule = replaceRule;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var iconIndex = base.GetNext(reelIndex, enumerationIndex);

            // The check runs on every enumerated icon, so each flagged icon gets its own
            // replacement.
            if (_replaceRule.IsRandomWildIcon(iconIndex))
            {
                return _replaceRule.GetReplacedWildIcon(iconIndex);
            }

            return iconIndex;
        }
    }
}
