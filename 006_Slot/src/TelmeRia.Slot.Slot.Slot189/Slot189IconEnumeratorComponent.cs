using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>The icon enumerators of slot 189: idle reels of every engine show random regular icons of the config.</summary>
    public class Slot189IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot189Config _config;

        public Slot189IconEnumeratorComponent(Slot189Config config)
        {
            _config = config;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            return i => Slot189Helper.GetRandomIcon(_config.Regular);
        }
    }
}
