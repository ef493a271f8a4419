/*
 * Plain data holder: an index, plus a start position and a count.
 */
namespace TelmeRia.Slot.Slot.Slot205.Bugs {

    public class IconPack {
        public int Index;
        public int Start;
        public int Count;
    }
    
}
