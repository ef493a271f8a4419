/*
 * Immutable set of three reel icon ids (regular, golden and fake golden), fixed once through the
 * constructor.
 */
namespace TelmeRia.Slot.Slot.Slot125
{
    public struct ReelIconInfo
    {
        public readonly int RegularId;
        public readonly int GoldenId;
        public readonly int FakeGoldenId;

        public ReelIconInfo(int r, int g, int f)
        {
            RegularId = r;
            GoldenId = g;
            FakeGoldenId = f;
        }
    }
}
