/*
 * Maps string keys to long values. The property stays null unless a caller assigns a dictionary.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin
{
    public class Slot349ReSpinsAccumulation
    {
        public Dictionary<string, long> ScatIcons { get; set; }
    }
}
