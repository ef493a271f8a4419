/*
 * Gives a shape's height and width, a "HxW" name for it and its cell count.
 */
namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379ShapeDimension
    {
        public int        Height { get; set; }
        public int Width { get; set;}

        public string GetShapeDimensionName()
        {
            // Height 2 and Width 3 give "2x3".
            return Height + "x" + Width;
        }

        public int GetNumberOfScatsContained()
        {
            // Height 2 and Width 3 give 6.
            return Height * Width;
        }
    }
}
