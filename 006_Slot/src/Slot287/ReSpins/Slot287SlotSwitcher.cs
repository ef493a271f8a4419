using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot287.Config;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins
{
    /// <summary>
    /// Slot 287's switch between its regular slot and its respins slot, slot 137's (slot_0 / slot_1): the respins'
    /// workers take it when the state machine is built, so the switcher is made when it is first asked, once the
    /// slot's scene and reel engines are up.
    /// </summary>
    internal class Slot287SlotSwitcher : IActionSlotSwitcher
    {
        private readonly Lazy<Slot137SlotSwitcher> _switcher;

        public Slot287SlotSwitcher(IMultiReelEngine engines, ISlot137RespinCounterPanel counterPanel,
            ISlotSceneProvider sceneProvider, Slot287CommonConfig config, ISlotSwitcherConfig switchConfig)
        {
            _switcher = new Lazy<Slot137SlotSwitcher>(() =>
            {
                var switcher = new Slot137SlotSwitcher(engines.ReelEngines, counterPanel, sceneProvider.SlotScene,
                    config.AnimEngineIndex, config.RegularEngineIndexes[0], switchConfig);
                switcher.Initialize();
                return switcher;
            });
        }

        public int CurrentMode => _switcher.Value.CurrentMode;

        public void Switch(int mode) => _switcher.Value.Switch(mode);

        public Task SwitchAsync(int mode, CancellationToken token) => _switcher.Value.SwitchAsync(mode, token);

        public AbstractIntervalAction GetSwitchAction(int mode) => _switcher.Value.GetSwitchAction(mode);
    }
}
