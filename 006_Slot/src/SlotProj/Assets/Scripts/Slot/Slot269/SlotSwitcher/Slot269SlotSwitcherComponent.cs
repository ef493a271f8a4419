/*
 * Switches the slot between a regular mode and a respin mode, each with its own reel engines,
 * taken from the shared multi-engine list by config indexes, and its own scene node. Initialize
 * must run before Switch, SwitchAsync or CurrentMode, because it builds the inner switcher they
 * delegate to. Each switch first fills the respin engines' top row with the empty icon when
 * entering respin mode, then moves the footer to idle-spin or busy-stop, and only then lets the
 * inner switcher change the visible slot.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot269.SlotSwitcher
{
	internal class Slot269SlotSwitcherComponent : SlotComponent, ISlotSwitcher
	{
		/// <summary>
		/// Icon id written into row 0 of every respin reel when respin mode is entered; the
		/// constructor defaults it to 13.
		/// </summary>
		private readonly int _emptyIconId;
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly ISlotSwitcherModesEngineConfig _config;
		private readonly IMultiReelEngine _engineProvider;
		private readonly ISpinStopFooter _footer;
		private ISlotSwitcher _slotSwitcher;
		private IReadOnlyList<ReelEngine> _regularEngines;
		private IReadOnlyList<ReelEngine> _respinEngines;

		public int CurrentMode => _slotSwitcher.CurrentMode;

		public Slot269SlotSwitcherComponent(ISlotSceneProvider slotSceneProvider, IMultiReelEngine engineProvider, ISpinStopFooter footer,  ISlotSwitcherModesEngineConfig config, int emptyIconId = 13)
		{
			_slotSceneProvider = slotSceneProvider;
			_engineProvider = engineProvider;
			_emptyIconId = emptyIconId;
			_footer = footer;
			_config = config;
		}

		public override void Initialize()
		{
			base.Initialize();
			_slotSwitcher = CreateSlotSwitcher();
		}

		private ISlotSwitcher CreateSlotSwitcher()
		{
			var engines = _engineProvider.ReelEngines;
			// The config gives indexes into the shared engine list, and each index is mapped to
			// its engine once here and kept for later switches.
			_regularEngines = _config.GetModeEngineIndexes(_config.RegularSlotMode).Select(e => engines[e]).ToList();
			_respinEngines = _config.GetModeEngineIndexes(_config.RespinSlotMode).Select(e => engines[e]).ToList();

			// Scene ids "slot_0" and "slot_1" bind the regular and respin modes to their nodes,
			// which are passed with "show" and "hide" events.
			var regularSlotScene = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_0");
			var respinSlotScene = _slotSceneProvider.SlotScene.FindById<ControlNode>("slot_1");

			var switcher = new Slot253SlotSwitcher(
				new List<SlotActivationInfo>
				{
					new SlotActivationInfo(_config.RegularSlotMode, _regularEngines, regularSlotScene.GetArray(), "show", "hide"),
					new SlotActivationInfo(_config.RespinSlotMode, _respinEngines, respinSlotScene.GetArray(), "show", "hide")
				});

			switcher.Initialize();
			return switcher;
		}

		public void Switch(int mode)
		{
			ResetIcons(mode);
			SwitchFooterState(mode);
			_slotSwitcher.Switch(mode);
		}

		public Task SwitchAsync(int mode, CancellationToken token)
		{
			ResetIcons(mode);
			SwitchFooterState(mode);
			return _slotSwitcher.SwitchAsync(mode, token);
		}

		private void ResetIcons(int mode)
		{
			// Only entering respin mode clears icons; any other mode leaves the reels as they are.
			if (mode != _config.RespinSlotMode)
			{
				return;
			}

			foreach (var engine in _respinEngines)
			{
				for (int reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
				{
					// Only row 0 is written, so a respin engine with 5 reels gets 5 writes.
					engine.SetIconId(reel, 0, _emptyIconId);
				}
			}
		}

		private void SwitchFooterState(int mode)
		{
			// The footer is optional: a null footer or one without a SlotFooter skips the footer
			// change and the switch still goes ahead.
			if (_footer?.SlotFooter == null)
			{
				return;
			}
			
			// Every mode other than the regular one, respin included, puts the footer into
			// busy-stop.
			if (mode == _config.RegularSlotMode)
			{
				_footer.ToIdleSpin();
			}
			else
			{
				_footer.ToBusyStop();
			}
		}
	}
}
