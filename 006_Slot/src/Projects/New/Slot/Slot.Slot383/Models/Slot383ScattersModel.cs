/*
 * Maps IconIndex keys to icon replacements, kept in two dictionaries named for before and after
 * the reels stop.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot383.Model
{
    public class Slot383ScattersModel
    {
        public Dictionary<IconIndex, Slot383ReplacementModel> ScattersBeforeStop { get; set; }
        public Dictionary<IconIndex, Slot383ReplacementModel> ScattersAfterStop { get; set; }
    }
}
