/*
 * Maps game phases to reel modes: regular play uses mode 0, and free spins use the mode id from
 * the current spin response. Each switch updates both the icons and the visible slot.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot286.Switcher
{
    public class Slot286SlotSwitcherController : ISlotSwitcherController
    {
        private readonly Slot286IconSwitcher _iconSwitcher;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Func<Slot286SlotSwitcher> _switcherBuilder;
        private readonly Lazy<ISlotSwitcher> _switcher;

        public Slot286SlotSwitcherController(
            Func<Slot286SlotSwitcher> switcherBuilder,
            Slot286IconSwitcher iconSwitcher,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _switcherBuilder = switcherBuilder;
            _iconSwitcher = iconSwitcher;
            _responseProvider = responseProvider;
            // The slot switcher is built and initialized only once, on the first switch call.
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
        }

        private ISlotSwitcher CreateSwitcher()
        {
            var switcher = _switcherBuilder.Invoke();
            switcher.Initialize();
            return switcher;
        }

        public void SwitchToRegular()
        {
            // For regular play the icons are rewritten before the mode switch; for free spins the
            // order is reversed.
            _iconSwitcher.Switch(0);
            _switcher.Value.Switch(0);
        }

        public void SwitchToFreeSpins()
        {
            var mode = _responseProvider.Current.freeSpinModeId;
            _switcher.Value.Switch(mode);
            _iconSwitcher.Switch(mode);
        }

        /// <summary>
        /// Re-spins leave the current mode unchanged.
        /// </summary>
        public void SwitchToReSpins()
        {
        }
    }
}
