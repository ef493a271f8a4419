/*
 * Switches this slot between its regular mode and its respin mode. Initialize builds a
 * Slot253SlotSwitcher with two entries. The first pairs the regular mode's engines with scene node
 * "slot_0", and the second pairs the respin mode's engines with "slot_1". Each entry uses the
 * states "show" and "hide", and the engine indexes come from the switcher config. Switch and
 * SwitchAsync both clear the respin engines' icons when entering respin mode, set the footer, and
 * then hand over to the inner switcher. CurrentMode and both switch methods need Initialize to
 * have run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;

using Monosyne.Scene.V3;

using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot253.SlotSwitcher
{
    class Slot253SlotSwitcherComponent : SlotComponent, ISlotSwitcher
    {
        private readonly Slot253Config _config;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiReelEngine _engineProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private ISlotSwitcher _slotSwitcher;
        private IReadOnlyList<ReelEngine> _regularEngines;
        private IReadOnlyList<ReelEngine> _respinEngines;

        public int CurrentMode => this._slotSwitcher.CurrentMode;

        public Slot253SlotSwitcherComponent(
            ISlotSceneProvider slotSceneProvider,
            IMultiReelEngine engineProvider,
            ISpinStopFooter footer,
            Slot253Config config)
        {
            this._slotSceneProvider = slotSceneProvider;
            this._engineProvider = engineProvider;
            this._footer = footer;
            this._config = config;
        }

        public override void Initialize()
        {
            base.Initialize();

            this._slotSwitcher = CreateSlotSwitcher();
        }

        private ISlotSwitcher CreateSlotSwitcher()
        {
            var config = this._config.SwitcherConfig;
            var engines = this._engineProvider.ReelEngines;

            // Config indexes pick engines from the multi-engine list; mode 1 maps to indexes 1, 2
            // and 3, the second to fourth engines. An index past the end of that list throws.
            this._regularEngines = config.GetModeEngineIndexes(config.RegularSlotMode).Select(e => engines[e]).ToList();
            this._respinEngines = config.GetModeEngineIndexes(config.RespinSlotMode).Select(e => engines[e]).ToList();

            var slot0So = this._slotSceneProvider.SlotScene.FindById<ControlNode>("slot_0");
            var slot1So = this._slotSceneProvider.SlotScene.FindById<ControlNode>("slot_1");
            var res = new Slot253SlotSwitcher(new List<SlotActivationInfo>
            {
                new SlotActivationInfo(
                    config.RegularSlotMode,
                    this._regularEngines,
                    slot0So.GetArray(),
                    "show",
                    "hide"),

                new SlotActivationInfo(
                    config.RespinSlotMode,
                    this._respinEngines,
                    slot1So.GetArray(),
                    "show",
                    "hide"),
            });

            // Initialize is what creates the activation controllers; without this call the
            // switcher has none.
            res.Initialize();

            return res;
        }

        public void Switch(int mode)
        {
            // The icons and the footer are updated before the inner switcher runs.
            this.ResetIcons(mode);
            this.SwitchFooterState(mode);
            this._slotSwitcher.Switch(mode);
        }

        public Task SwitchAsync(int mode, CancellationToken token)
        {
            this.ResetIcons(mode);
            this.SwitchFooterState(mode);
            return this._slotSwitcher.SwitchAsync(mode, token);
        }

        private void ResetIcons(int mode)
        {
            // Only a switch into respin mode clears icons.
            if (mode != this._config.SwitcherConfig.RespinSlotMode)
            {
                return;
            }

            foreach (var engine in this._respinEngines)
            {
                // Sets row 0 of every reel in each respin engine to the configured empty icon.
                for (int eng = 0; eng < engine.ReelConfig.ReelCount; ++eng)
                {
                    engine.SetIconId(eng, 0, this._config.EmptyIconId);
                }
            }
        }

        private void SwitchFooterState(int mode)
        {
            // When there is no footer or no slot footer, the footer is left unchanged.
            if (this._footer?.SlotFooter == null)
            {
                return;
            }

            // Regular mode gets the idle spin state. Every other mode, respin included, gets the
            // busy stop state.
            if (mode == this._config.SwitcherConfig.RegularSlotMode)
            {
                this._footer.ToIdleSpin();
            }
            else
            {
                this._footer.ToBusyStop();
            }
        }
    }
}
