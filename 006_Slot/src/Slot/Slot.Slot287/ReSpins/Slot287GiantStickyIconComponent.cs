using System.Linq;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot287.Config;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    /// <summary>
    /// Slot 287's giant sticky icon: slot 204's (the giant reel's icon sticks over it while respins go on), for the
    /// giant green and black emeralds of the respins config.
    /// </summary>
    internal class Slot287GiantStickyIconComponent : Slot204GiantStickyIconComponent
    {
        public Slot287GiantStickyIconComponent(Slot287RespinsConfig config)
            : base(config.GiantGreenEmeraldIcons.Item1.Concat(config.GiantBlackEmeraldIcons.Item1))
        {
        }
    }
}
