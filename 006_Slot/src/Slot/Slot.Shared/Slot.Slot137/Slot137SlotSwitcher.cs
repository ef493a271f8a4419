/*
 * Switches between the regular slot and the respin slot through two activation controllers. Each
 * controller pairs a mode from the switch config with a scene node, its reel engines and the show
 * and hide state names. `Initialize` registers both controllers. `GetSwitchAction` takes the base
 * switch action and passes it through `ModifySwitchAction`. When switching to regular mode, that
 * method appends a step that hides the respin counter panel.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Math;
using Monosyne.Tools.Components.States;
using Monosyne.Tools.StateMachine;
using Monosyne.Utils;

namespace TelmeRia.Slot.Slot.Slot137
{
	internal class Slot137SlotSwitcher : ActionSlotSwitcherBase<IActionSlotActivationController>
	{
		protected readonly ContainerNode SlotScene;
		protected readonly IReadOnlyList<ReelEngine> ReelEngines;
		protected readonly ISlot137RespinCounterPanel RespinCounterPanel;

		protected readonly int AnimEngineIndex;
		protected readonly int RegularEngineIndex;
		protected readonly ISlotSwitcherConfig SwitchConfig;

		/// <summary>
		/// These scene node ids are looked up in `Initialize`. They are virtual, so a subclass can
		/// bind to differently named nodes.
		/// </summary>
		protected virtual string RegularSlotName => @"slot_0";
		protected virtual string RespinSlotName => @"slot_1";

		/// <summary>
		/// The regular slot is shown with the "default" state, while the respin slot uses "show".
		/// </summary>
		protected virtual string RegularSlotShowStateName => @"default";
		protected virtual string RegularSlotHideStateName => @"hide";

		protected virtual string RespinSlotShowStateName => @"show";
		protected virtual string RespinSlotHideStateName => @"hide";

		public Slot137SlotSwitcher(IReadOnlyList<ReelEngine> reelEngines, ISlot137RespinCounterPanel respinCounterPanel, ContainerNode slotScene, int animEngineIndex, int regularEngineIndex, ISlotSwitcherConfig switchConfig)
		{
			ReelEngines = reelEngines;
			SlotScene = slotScene;
			RespinCounterPanel = respinCounterPanel;
			AnimEngineIndex = animEngineIndex;
			RegularEngineIndex = regularEngineIndex;
			SwitchConfig = switchConfig;
		}

		public override void Initialize()
		{
			ActivationControllers.Add(new Slot137SlotActivationController(
				SwitchConfig.RegularSlotMode,
				SlotScene.FindById<ControlNode>(RegularSlotName).GetArray(),
				ReelEngines[RegularEngineIndex].GetArray(),
				RegularSlotShowStateName,
				RegularSlotHideStateName));
			
			// The index filter gives the respin controller every engine except the regular and
			// anim ones. With the layout defined in `Slot137SlotParams` (regular 0, anim 4), that
			// leaves engines 1, 2 and 3.
			ActivationControllers.Add(new Slot137SlotActivationController(
				SwitchConfig.RespinSlotMode,
				SlotScene.FindById<ControlNode>(RespinSlotName).GetArray(),
				ReelEngines.Where((i, idx) => idx != RegularEngineIndex && idx != AnimEngineIndex).ToList(),
				RespinSlotShowStateName,
				RespinSlotHideStateName));
		}

		public override AbstractIntervalAction GetSwitchAction(int mode)
		{
			AbstractIntervalAction baseAction = base.GetSwitchAction(mode);
			return ModifySwitchAction(baseAction, mode);
		}

		protected virtual AbstractIntervalAction ModifySwitchAction(AbstractIntervalAction baseAction, int mode)
		{
			// Switching to any mode other than regular returns the base action unchanged.
			if (mode != SwitchConfig.RegularSlotMode)
				return baseAction;
			// The panel is hidden only after the base switch has finished.
			return new SequenceInterval(
				baseAction,
				new FuncIntervalAction(RespinCounterPanel.Hide)
			);
		}
	}
}
