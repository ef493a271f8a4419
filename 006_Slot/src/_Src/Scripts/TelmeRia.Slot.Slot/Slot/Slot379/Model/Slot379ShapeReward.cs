/*
 * Gives a reward for a shape: the shape's name, a reward type string and a numeric value.
 */
namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379ShapeReward
    {
        public string ShapeName {  get; set; }
        public string RewardType { get; set;}
        public double Value {  get; set; }
    }
}
