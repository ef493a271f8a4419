/*
 * Result shared by the detectors and BigIconCalculator: the stack's top-left cell, its size in
 * cells, symbol id and multiplier, plus the member icons and surrounding extra icons, both lists
 * starting empty.
 */
using System.Collections.Generic;
using Monosyne;

namespace TelmeRia.Slot.Common.SuperStack
{
    public class SuperStackDescription
    {
        public Point Position { get; set; }
        public Size Size { get; set; }
        public int IconId { get; set; }
        public int Multiplier;

        public List<IconInfo> AdditionalIcons { get; private set; }
        public List<IconInfo> StackIcons { get; private set; }

        public SuperStackDescription()
        {
            AdditionalIcons = new List<IconInfo>();
            StackIcons = new List<IconInfo>();
        }

        public bool IsValid => !Size.Equals(Size.Empty);
    }
}
