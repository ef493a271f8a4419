/*
 * Default nudging settings. NudgingEngines lists the modes whose engines nudging may use, and its
 * first entry is the fallback.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.Nudging
{
    public class Slot286NudgingConfig
    {
        public int NudgingIcon { get; set; } = 45;
        public int NudgingIconHeight { get; set; } = 6;
        public int NudgingIconWidth { get; set; } = 1;
        public IList<int> NudgingEngines { get; set; } = new List<int>() { 2, 4, 6, 7 };
    }
}
