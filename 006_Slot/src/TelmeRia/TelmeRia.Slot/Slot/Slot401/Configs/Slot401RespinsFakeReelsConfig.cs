/*
 * Respin fake reel strips keyed by int, each a list of int lists; null until assigned.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels.Respins;

namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401RespinsFakeReelsConfig : IRespinsFakeReelsConfig
    {
        public Dictionary<int, List<List<int>>> ReSpinsFakeReels { get; set; }
    }
}
