/*
 * Default board size of 5 reels by 3 lines and the engine indexes for regular, free-spin and
 * respin play.
 */
namespace TelmeRia.Slot.Slot.Slot366.Configs
{
    public class Slot366ParamsConfig
    {
        public int LineCount { get; set; } = 3;

        public int ReelCount { get; set; } = 5;

        public int RegularEngineIndex { get; set; }

        public int FreeSpinsEngineIndex { get; set; } = 1;

        public int[] ReSpinsEngineIndexes = new[] {2, 3, 4};
    }
}
