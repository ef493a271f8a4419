/*
 * Names a shape and lists its positions as strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class ShapePositions
    {
        public string        Name{ get; set; }
        public List<string> Positions { get; set; }
    }
}
