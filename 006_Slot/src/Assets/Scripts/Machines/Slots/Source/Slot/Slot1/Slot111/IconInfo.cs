/*
 * Plain record pairing an icon id with its reel and line position.
 */
namespace TelmeRia.Slot.Slot.Slot111
{
    internal class IconInfo
    {
        public int ReelIndex;
        public int LineIndex;
        public int Id;
    }
}
