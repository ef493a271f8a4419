/*
 * Supplies the free-spin line animation and the scatter animation for a machine with expanding
 * wilds. Initialize runs the base setup, then caches wild and scatter icon indexes from the slot
 * parameters. Both builders hand those lists and the shared wild operations object to their line
 * actions. The free-spin action takes the spin config passed in and the free-spin sound model's
 * win sound. The scatter action uses the game's free-spin config and the regular sound model's win
 * and start-spin sounds.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class ExpandableFreeSpinAnimationComponent : FreeSpinAnimationComponent
	{
		private IExpandableWildOperations _wildOperations;

		private List<int> _wildsIconsIndexes;

		private List<int> _scatterIconsIndexes;

		public ExpandableFreeSpinAnimationComponent(IExpandableWildOperations wildOperations)
		{
			_wildOperations = wildOperations;
		}

		public override void Initialize()
		{
			base.Initialize();
			_wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
			_scatterIconsIndexes = MachineEnvironment.SlotParams.ScatterIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
		}

		protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
		{
			return new FreeSpinExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, spinConfig, _wildsIconsIndexes, base.MachineEnvironment.FreeSpinSoundModel.GetWinSound(), base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _wildOperations);
		}

		protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
		{
			// Only the scatter action gets the "repeated" mode string, the start-spin sound and
			// the scatter index list.
			return new ScatterExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, base.MachineEnvironment.GameConfig.FreeSpinConfig, "repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(), _scatterIconsIndexes, _wildsIconsIndexes, base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _wildOperations);
		}
	}
}
