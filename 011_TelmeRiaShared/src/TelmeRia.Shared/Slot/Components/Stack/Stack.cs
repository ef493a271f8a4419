/*
 * Plain value struct for a stack: icon id, multiplier, size and first icon position.
 */
namespace TelmeRia.Slot.Components.Stack
{
    using Monosyne;

    using System.Collections.Generic;

    public struct Stack
    {
        public int IconId;
        public int Multiplier;
        public Size Size;
        public Size FirstIconPos;
    }
}
