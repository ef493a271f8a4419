/*
 * Wild enumerator that reports icon position 0 for every line index and wild count, and passes the
 * wild size to the base.
 */
using TelmeRia.Core.Icons;

namespace TelmeRia.Slot.SlotCommon
{
    internal class FullReelWildEnumerator : BaseWildEnumerator
    {
        public FullReelWildEnumerator(int wildSize) : base(wildSize)
        {
        }

        public override int GetIconPosition(int lineIndex, int wildCount)
        {
            return 0;
        }
    }
}
