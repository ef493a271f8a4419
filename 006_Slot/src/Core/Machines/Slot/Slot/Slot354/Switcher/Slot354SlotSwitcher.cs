/*
 * Registers two activation controllers with the multi-mode switcher base: one for the
 * regular/free-spin mode and one for the re-spin mode. Each controller pairs the scene objects
 * found through the configured name pattern with the reel engines that mode uses and with the
 * "show" and "default" states.
 */
namespace TelmeRia.Slot.Slot.Slot354.Switcher
{
	using System.Linq;

	using TelmeRia.Core;
	using TelmeRia.Slot.Components;
	using TelmeRia.Slot.MultiEngine.SlotSwitch;
	using TelmeRia.Slot.Scene;
	using TelmeRia.Slot.Slot.Slot354.Configs;
	using TelmeRia.Shared.Slot.MultiEngine;
	using Monosyne.Scene.V3;
	using Slots.Common.Utils;

	public class Slot354SlotSwitcher
		: MultiModeSlotSwitcherBase
	{
		private readonly Slot354SlotSwitcherConfig _switcherConfig;
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly IMultiReelEngine _reelEngines;

		public Slot354SlotSwitcher
		(
			Slot354SlotSwitcherConfig switcherConfig,
			ISlotSceneProvider slotSceneProvider,
			IMultiReelEngine  reelEngines
		)
		{
			_switcherConfig = switcherConfig;
			_slotSceneProvider = slotSceneProvider;
			_reelEngines = reelEngines;
		}

		public override void Initialize()
		{
			// The regular mode uses a single engine, indexed by the mode number itself.
			ActivationControllers.Add(new SlotActivationController(
				_switcherConfig.RegularAndFreeSpinSlotMode,
				GetSlotObjects(_switcherConfig.RegularAndFreeSpinSlotMode),
				_reelEngines.ReelEngines[_switcherConfig.RegularAndFreeSpinSlotMode].GetArray(),
				"show",
				"default"));


			// The re-spin mode can span several engines; the config lists their indexes, and each
			// index is mapped to an engine.
			ActivationControllers.Add(new SlotActivationController(
				_switcherConfig.ReSpinSlotMode,
				GetSlotObjects(_switcherConfig.ReSpinSlotMode),
				_switcherConfig.GetModeEngineIndexes(_switcherConfig.ReSpinSlotMode)
					.Select(i => _reelEngines.ReelEngines[i]).ToList(),
				"show",
				"default"));
		}

		private ControlNode[] GetSlotObjects(int engineIndex)
		{
			// The mode number fills the pattern's placeholder, so a pattern "slot_{0}" with mode 1
			// would give "slot_1".
			var slotSceneId = string.Format(_switcherConfig.SlotObjectNamePattern, engineIndex);
			return _slotSceneProvider.SlotScene.FindById<ControlNode>(slotSceneId).GetArray();
		}
	}
}
