/*
 * Wraps a list of reel positions given as IconIndex values, set once through the constructor and
 * left open to replacement through the public setter.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379ViewReelsReplacementsModel
    {
        public List<IconIndex> Replacements { get; set; }

        public Slot379ViewReelsReplacementsModel(List<IconIndex> replacements)
        {
            Replacements = replacements;
        }
    }
}
