/*
 * Boost-icon payload: a list of entries, each pairing a position and a side, both kept as strings.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost
{
    public class Slot367BoostIconsDto
    {
        public List<Slot367IconBoosterDto> Icons { get; set; }
    }
    
    public class Slot367IconBoosterDto
    {
        public string Position { get; set; }
        public string Side { get; set; }
    }
}
