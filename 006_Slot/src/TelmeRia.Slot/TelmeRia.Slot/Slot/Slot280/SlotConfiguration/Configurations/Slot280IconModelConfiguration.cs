using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot280.IconModel;

namespace TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations
{
    /// <summary>
    /// The icon model of one engine of a mode: the icons file it loads, whether that model is the engine's own
    /// (unique) or shared by all engines naming the same file, and the additional icons it holds.
    /// </summary>
    internal class Slot280IconModelConfiguration
    {
        public string IconsFileName { get; set; }
        public bool IsIconsUnique { get; set; }
        public IList<Slot280AdditionalIcons> AdditionalIcons { get; set; } = new List<Slot280AdditionalIcons>();
    }
}
