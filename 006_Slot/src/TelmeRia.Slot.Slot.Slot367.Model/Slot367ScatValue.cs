/*
 * Holds one scatter icon's grid position with a prize for each scatter side. Both fields are
 * public and writable, and the dictionary is stored as passed.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367ScatValue
    {
        public Point Position;
        public Dictionary<Slot367ScatPrizeSide, long> PrizesByScatSide;

        public Slot367ScatValue(Dictionary<Slot367ScatPrizeSide, long> prizesByType, Point position)
        {
            PrizesByScatSide = prizesByType;
            Position = position;
        }
    }
}
