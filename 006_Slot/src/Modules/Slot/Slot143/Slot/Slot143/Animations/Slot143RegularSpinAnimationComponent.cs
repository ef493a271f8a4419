/*
 * Supplies the regular-spin, auto-spin and stop animations for a multi-engine slot. Each builder
 * creates one action per reel engine through the multi-engine helpers. The expandable-wild
 * operations and landing animators come from the constructor and are shared by all engines.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
	internal class Slot143RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
	{
		private readonly ExpandableWildOperations _wildOperations;
		private readonly IList<ILandingAnimator> _landingAnimators;

		public Slot143RegularSpinAnimationComponent(ExpandableWildOperations wildOperations, IList<ILandingAnimator> landingAnimators)
		{
			_wildOperations = wildOperations;
			_landingAnimators = landingAnimators;
		}
		protected override AbstractIntervalAction CreateLineAnimation(
			TelmeRia.Core.ReelNetAPI.SpinResponse response, Core.Sounds.IReelSoundModel soundModelFactory)
		{
			// Each engine gets its own wild, bonus and scatter index lists. "repeated" is passed
			// through as the animation argument, and the spin config is chosen from the current
			// slot state.
			return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new Slot143RegularSpinExpandableWildLineAction(
				_reelEngines[i],
				_responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
				_slotParams.MultiLineModels[i], _linesRenderObjects[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
				"repeated",
				_multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i],
				soundModelFactory.GetWinSound(),
				_slotParams.WildEnumerator, _wildAnimationActivators[i], _wildOperations
			));


		}
		protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(
			TelmeRia.Core.ReelNetAPI.SpinResponse r, Core.Sounds.IReelSoundModel soundModelFactory)
		{
			// Auto spins always use each engine's FreeSpinConfig rather than the state-based
			// config, and pass only wild indexes, with no bonus or scatter lists.
			return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new Slot143AutoSpinExpandableWildLineAction(
				_reelEngines[i], _responseHolder.SubViewReels[i],
				_responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i], _linesRenderObjects[i], _gameConfigs[i].FreeSpinConfig,
				_multiWildsIndexes[i],
				soundModelFactory.GetWinSound(),
				_slotParams.WildEnumerator, _wildAnimationActivators[i], _wildOperations
			));
		}
		protected override AbstractIntervalAction CreateSlotStopAction(TelmeRia.Core.ReelNetAPI.SpinResponse r)
		{
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			// The landing animators are updated with the Stop state first. The stop actions are
			// then combined with the series anticipation helper and use the regular sound model.
			return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i => new Slot143SlotStopAction(
				i, _reelEngines[i], _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
				_gameConfigs[i].AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator[i],
				_landingAnimators));
		}
	}
}
