/*
 * Defines the string-typed wire form of wheel prizes: value and type pairs grouped under string
 * keys. It also defines per-position icon entries that name a prize set and the prize won.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354PrizesDto
    {
        public Dictionary<string, List<Slot354PrizeDto>> Prizes;
    }

    public class Slot354ScatWheelPrizesDto
    {
        public Dictionary<string, List<Slot354PrizeDto>> Prizes;
        public List<Slot354IconPrizePositionDto> Icons;
    }

    public class Slot354IconPrizePositionDto
    {
        public string Position;
        public string Prizes;
        public Slot354PrizeDto Won;
    }

    public class Slot354PrizeDto
    {
        public int Value;
        public string Type;
    }
}
