/*
 * Supplies the scatter-win line animation for an expanding-wild machine. Initialize runs the base
 * setup and then caches wild and scatter icon indexes. BuildScatterLineAnimation feeds those
 * lists, the regular spin config and the regular sound model's win and start-spin sounds into a
 * ScatterExpandableWildLineAction. It builds the same action as the free-spin component's scatter
 * animation, except that it uses the regular spin config instead of the free-spin config.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class ExpandableScatterAnimationComponent : ScatterAnimationComponent
	{
		private IExpandableWildOperations _wildOperations;

		private List<int> _wildsIconsIndexes;

		private List<int> _scatterIconsIndexes;

		public ExpandableScatterAnimationComponent(IExpandableWildOperations wildOperations)
		{
			_wildOperations = wildOperations;
		}

		public override void Initialize()
		{
			base.Initialize();
			_wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
			_scatterIconsIndexes = MachineEnvironment.SlotParams.ScatterIcons.Select((ReelsEngine.IconDescr icon) => icon.IconIndex).ToList();
		}

		protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
		{
			return new ScatterExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(), _scatterIconsIndexes, _wildsIconsIndexes, base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _wildOperations);
		}
	}
}
