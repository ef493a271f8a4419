/*
 * Holds a grid position and the list of scatter prize sides for one boost icon. The fields are
 * readonly, but the list is the caller's instance and can still change.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367BoostIconModel
    {
        public readonly Point Position;
        public readonly List<Slot367ScatPrizeSide> Sides;

        public Slot367BoostIconModel(Point position, List<Slot367ScatPrizeSide> sides)
        {
            Position = position;
            Sides = sides;
        }
    }
}
