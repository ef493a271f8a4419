/*
 * Multi-engine icon enumerator with two changes to the base. Its random icon function ignores its
 * argument and draws a value between the configured start and end icons. It does nothing when
 * general free spins start.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot277.Icons
{
    internal class Slot277IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly IConfigReelsPreparer _configReelsPreparer;
        private readonly int _startIcon;
        private readonly int _endIcon;

        public Slot277IconEnumeratorComponent(IConfigReelsPreparer configReelsPreparer,
            int startIcon, int endIcon)
            : base()
        {
            _configReelsPreparer = configReelsPreparer;
            _startIcon = startIcon;
            _endIcon = endIcon;
        }

        /// <summary>
        /// The empty override replaces the base reaction to general free spins with no action.
        /// </summary>
        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The same function is returned for any index, so every engine draws from the same
            // icon range.
            return parameter => Random.Next(_startIcon, _endIcon);
        }

        protected override IConfigReelsPreparer GetCofigReelsPreparer() => _configReelsPreparer;
    }
}
