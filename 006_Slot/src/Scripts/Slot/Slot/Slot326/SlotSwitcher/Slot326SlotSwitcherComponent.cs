/*
 * Switches the visible slot between the regular and respin layouts by wrapping a
 * Slot253SlotSwitcher. Initialize builds that inner switcher: it resolves each mode's engine
 * indexes from config into reel engines, finds the scene nodes slot_0 and slot_1, and pairs them
 * in SlotActivationInfo entries. Switch and SwitchAsync first clear the respin table and refresh
 * the fake reels when the target is the respin mode, then delegate. CurrentMode and both switch
 * methods need Initialize to have run, since _slotSwitcher is null until then.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot326.SlotSwitcher
{
    public class Slot326SlotSwitcherComponent : SlotComponent, ISlotSwitcher
    {
        private readonly ISlotSwitcherModesEngineConfig _config;
        private readonly IMultiReelEngine _engineProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IFakeReelsController _fakeReels;
        private readonly ISlot326ClearRespinsIconsController _iconsController;
        private ISlotSwitcher _slotSwitcher;
        private IReadOnlyList<ReelEngine> _regularEngines;
        private IReadOnlyList<ReelEngine> _reSpinEngines;

        public Slot326SlotSwitcherComponent(ISlotSceneProvider slotSceneProvider, IMultiReelEngine engineProvider,
            ISlotSwitcherModesEngineConfig config, IFakeReelsController fakeReels, ISlot326ClearRespinsIconsController iconsController)
        {
            _slotSceneProvider = slotSceneProvider;
            _engineProvider = engineProvider;
            _config = config;
            _fakeReels = fakeReels;
            _iconsController = iconsController;
        }

        /// <summary>
        /// Throws NullReferenceException if read before Initialize has set _slotSwitcher.
        /// </summary>
        public int CurrentMode => _slotSwitcher.CurrentMode;
        public override void Initialize()
        {
            base.Initialize();
            _slotSwitcher = CreateSlotSwitcher();
        }

        public void Switch(int mode)
        {
            // Icons are cleared before delegating, so the respin engines already hold empty icons
            // when the switch starts.
            ResetIcons(mode);
            _slotSwitcher.Switch(mode);

        }

        public Task SwitchAsync(int mode, CancellationToken token)
        {
            ResetIcons(mode);
            // The token is not passed to ResetIcons; the clear runs synchronously even if the
            // token is already cancelled.
            return _slotSwitcher.SwitchAsync(mode, token);
        }

        public void ResetIcons(int mode)
        {
            // Any other mode, such as RegularSlotMode, leaves icons and fake reels untouched.
            if (mode != _config.RespinSlotMode)
            {
                return;
            }

            _iconsController.ClearTable();
            // Fake reels are updated after the table clear, once the respin engines hold the empty
            // icon.
            _fakeReels.UpdateFakeReels();
        }

        private ISlotSwitcher CreateSlotSwitcher()
        {
            var engines = _engineProvider.ReelEngines;

            // Both lists are kept in fields; they share engine instances with the multi-reel
            // engine rather than creating new ones.
            _regularEngines = _config.GetModeEngineIndexes(_config.RegularSlotMode).Select(e => engines[e]).ToList();
            _reSpinEngines = _config.GetModeEngineIndexes(_config.RespinSlotMode).Select(e => engines[e]).ToList();

            var slot0 = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_0");
            var slot1 = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_1");

            // Regular mode uses slot_0 with "show" and "default", respin mode uses slot_1 with
            // "show" and "hide".
            var slotSwitcher = new Slot253SlotSwitcher(new List<SlotActivationInfo>
            {
                new SlotActivationInfo(_config.RegularSlotMode, _regularEngines, slot0.GetArray(), "show", "default"),
                new SlotActivationInfo(_config.RespinSlotMode, _reSpinEngines, slot1.GetArray(), "show", "hide"),
            });

            // The inner switcher is initialized before it is returned and stored.
            slotSwitcher.Initialize();
            return slotSwitcher;
        }
    }
}
