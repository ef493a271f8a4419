using System;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot339
{
    // The regular engines show the regular icons at the start, the other (re-spin) engines the empty icon (as 366's).
    internal class Slot339IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot339CommonConfig _commonConfig;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339IconEnumeratorComponent(Slot339CommonConfig commonConfig, Slot339IconsConfig iconsConfig)
        {
            _commonConfig = commonConfig;
            _iconsConfig = iconsConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index) =>
            _commonConfig.RegularEngineIndexes.Contains(index)
                ? x => _iconsConfig.RegularIconIds.RandomElement()
                : x => _iconsConfig.EmptyIconId;
    }
}
