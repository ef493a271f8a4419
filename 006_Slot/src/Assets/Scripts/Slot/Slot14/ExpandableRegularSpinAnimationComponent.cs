/*
 * Supplies the win-line animations for ordinary spins and auto spins on an expanding-wild machine.
 * No icon lists are built here: both builders read the wild, bonus and scatter index lists
 * inherited from the base component, so the base must fill them before either builder runs. Each
 * builder passes the caller's sound model win sound and the shared wild operations object.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot14
{
	internal class ExpandableRegularSpinAnimationComponent : RegularSpinAnimationComponent
	{
		private IExpandableWildOperations _wildOperations;

		public ExpandableRegularSpinAnimationComponent(IExpandableWildOperations wildOperations)
		{
			_wildOperations = wildOperations;
		}

		protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
		{
			return new RegularSpinExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated", _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes, soundModelFactory.GetWinSound(), base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _wildOperations);
		}

		protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
		{
			// The auto-spin action takes the game's free-spin config instead of
			// GetRegularSpinConfig and receives only the wild indexes.
			return new AutoSpinExpandableWildLineAction(base.MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines, base.MachineEnvironment.LineModel, base.MachineEnvironment.LineRenderObject, base.MachineEnvironment.GameConfig.FreeSpinConfig, _wildsIconsIndexes, soundModelFactory.GetWinSound(), base.MachineEnvironment.SlotParams.WildEnumerator, base.MachineEnvironment.WildActivator, _wildOperations);
		}
	}
}
