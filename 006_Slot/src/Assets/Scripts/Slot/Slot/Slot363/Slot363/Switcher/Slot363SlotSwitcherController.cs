/*
 * Coordinates the slot switcher and the icon switcher when the game moves between regular play and
 * free spins, taking the free-spin mode from the current spin response. The slot switcher comes
 * from the supplied builder and is initialized once, on first use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot286.Switcher;

namespace TelmeRia.Slot.Slot.Slot363.Switcher
{
    public class Slot363SlotSwitcherController : ISlotSwitcherController
    {
        private const int RegularMode = 0;

        private readonly Slot286IconSwitcher _iconSwitcher;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Func<Slot286SlotSwitcher> _switcherBuilder;
        private readonly Lazy<ISlotSwitcher> _switcher;
        
        public Slot363SlotSwitcherController(
            Func<Slot286SlotSwitcher> switcherBuilder, 
            Slot286IconSwitcher iconSwitcher,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _switcherBuilder = switcherBuilder;
            _iconSwitcher = iconSwitcher;
            _responseProvider = responseProvider; 
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
        }
        
        public Task SwitchAsync(int mode, CancellationToken token)
        {
            // Icons are reset to regular mode whatever the target mode is; only the slot switcher
            // receives the requested mode.
            _iconSwitcher.Switch(RegularMode);
            return _switcher.Value.SwitchAsync(mode, token);
        }

        public void SwitchToRegular()
        {
            _iconSwitcher.Switch(RegularMode);
            _switcher.Value.Switch(RegularMode);
        }

        public void SwitchToFreeSpins()
        {
            var mode = _responseProvider.Current.freeSpinModeId;
            // Here the slot switcher goes first and the icons follow, both with the same mode id
            // from the current response.
            _switcher.Value.Switch(mode);
            _iconSwitcher.Switch(mode);
        }

        public void SwitchToReSpins()
        {
        }

        private ISlotSwitcher CreateSwitcher()
        {
            var switcher = _switcherBuilder.Invoke();
            switcher.Initialize();
            return switcher;
        }
    }
}
