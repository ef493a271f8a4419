/*
 * Immutable pair of icon ids: when fake reels are built, each From id on a reel becomes To.
 */
namespace TelmeRia.Slot.Slot.Slot280.Config.Icons
{
    public class Slot280IconsReplaceConfig : ISlot280IconsReplaceConfig
    {
        public int From { get; }
        public int To { get; }

        public Slot280IconsReplaceConfig(int from, int to)
        {
            From = from;
            To = to;
        }
    }
}
