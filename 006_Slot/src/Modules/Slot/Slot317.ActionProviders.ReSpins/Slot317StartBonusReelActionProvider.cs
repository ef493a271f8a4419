/*
 * Starts the bonus reel engine spinning with the slow spin config, both taken from
 * Slot317BonusReelEngineProvider.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins
{
    internal class Slot317StartBonusReelActionProvider : ISlotActionProvider
    {
        private readonly Slot317BonusReelEngineProvider _bonusReelEngineProvider;

        public Slot317StartBonusReelActionProvider(Slot317BonusReelEngineProvider bonusReelEngineProvider)
        {
            _bonusReelEngineProvider = bonusReelEngineProvider;
        }

        /// <summary>
        /// The engine and config are read from the provider on each call. The stop provider reads
        /// the same provider's ReelEngine, so start and stop drive one bonus engine as long as they
        /// share that provider instance.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return new SpinAction(
                _bonusReelEngineProvider.ReelEngine,                
                _bonusReelEngineProvider.SlowSpinConfig
            );
        }
    }
}
