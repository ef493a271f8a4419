/*
 * Supplies the bonus-win animation for a machine with expanding wilds. Initialize first lets the
 * base set up, then caches the wild and bonus icon indexes from the slot parameters.
 * CreateBonusAnimation later passes those cached lists, the reel engine, line model, regular spin
 * config and win sound into a BonusExpandableWildLineAction. Initialize must run before any
 * animation is built, or the lists are still null.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class ExpandableBonusAnimationComponent : BonusAnimationComponent
	{
		private IExpandableWildOperations _wildOperations;

		private List<int> _wildsIconsIndexes;

		private List<int> _bonusIconsIndexes;

		public ExpandableBonusAnimationComponent(IExpandableWildOperations wildOperations)
		{
			_wildOperations = wildOperations;
		}

		public override void Initialize()
		{
			base.Initialize();
			// Keeps only IconIndex from each descriptor, so the action receives plain ints.
			_wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
			_bonusIconsIndexes = MachineEnvironment.SlotParams.BonusIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
		}

		protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse response)
		{
			return new BonusExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated", _wildsIconsIndexes, GetRegularSoundModel().GetWinSound(), base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _bonusIconsIndexes, _wildOperations);
		}
	}
}
