/*
 * Reacts to an UpdateMode message by writing the chosen free-spins mode onto the current spin
 * response. It records the mode id, marks the response as a scatter of type MINI_GAME, and copies
 * that mode's default multiplier from the free-spins config. Later readers of the same response,
 * such as the top panel data provider, then see these values.
 */
using System.Linq;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.FreeSpins;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsModeComponent : ListenerSlotComponent,
        IListener<UpdateMode>
    {
        protected readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        protected readonly Slot277FreeSpinsConfig _freeSpinsConfig;

        public Slot277FreeSpinsModeComponent(
            IResponseProvider<SpinResponse> spinResponseProvider,
            Slot277FreeSpinsConfig freeSpinsConfig)
        {
            _spinResponseProvider = spinResponseProvider;
            _freeSpinsConfig = freeSpinsConfig;
        }

        public void Handle(UpdateMode message)
        {
            SetupFreeSpins(message.FreeSpinModeId);
        }

        protected virtual void SetupFreeSpins(int fsMode)
        {
            _spinResponseProvider.Current.freeSpinModeId = fsMode;
            _spinResponseProvider.Current.IsScatter = true;
            _spinResponseProvider.Current.ScatterType = "MINI_GAME";
            // First throws InvalidOperationException when no configured type matches fsMode, and
            // by then the mode id, scatter flag and scatter type are already written.
            var type = _freeSpinsConfig.FreeSpinsTypes
                .First(i => i.FreeSpinsType == fsMode);
            _spinResponseProvider.Current.FreeSpinsMultiplier = type.DefaultFreeSpinsMultiplier;
        }
    }
}
