/*
 * Base slot component that caches the slot state in Initialize. Depending on IsAutospins, it picks
 * either the free-spin or the regular spin config and sound model.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Actions
{
    public class AnimationComponentBase : SlotComponent
    {
        protected SlotStateProvider _slotState;

        public override void Initialize()
        {
            _slotState = MachineEnvironment.SlotState;
        }

        /// <summary>
        /// Needs Initialize to have run. It returns FreeSpinConfig whenever autospins are on,
        /// despite the "Regular" in its name.
        /// </summary>
        protected ISpinConfig GetRegularSpinConfig()
        {
            return _slotState.IsAutospins ? MachineEnvironment.GameConfig.FreeSpinConfig : MachineEnvironment.GameConfig.RegularSpinConfig;
        }
        
        protected IReelSoundModel GetRegularSoundModel()
        {
            return _slotState.IsAutospins ? MachineEnvironment.FreeSpinSoundModel : MachineEnvironment.RegularSpinSoundModel;
        }
    }
}
