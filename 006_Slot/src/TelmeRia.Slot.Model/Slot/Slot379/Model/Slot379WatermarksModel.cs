/*
 * Holds the watermark total from a spin response, which the watermarks worker passes to the album
 * button after the flights finish.
 */
namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379WatermarksModel
    {
        public int WatermarksSum { get; set; }
    }
}
