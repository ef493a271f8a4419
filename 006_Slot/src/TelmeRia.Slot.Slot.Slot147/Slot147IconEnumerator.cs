/*
 * Makes reel enumeration show one fake mystery icon in place of any real mystery id.
 */
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot147
{
    internal class Slot147IconEnumerator : DefaultIconEnumerator
    {
        public Slot147IconEnumerator(int reelCount, int lineCount) : base(reelCount, lineCount)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var icon = base.GetNext(reelIndex, enumerationIndex);
            // Inclusive range, so for example 28, 30 and 37 all become 38, while 27 and 38 pass
            // through unchanged.
            if (icon >= Slot147Helper.MysterySymbolStartIconId && icon <= Slot147Helper.MysterySymbolEndIconId)
            {
                return Slot147Helper.MysterySymbolFakeIconId;
            }
            return icon;
        }
    }
}
