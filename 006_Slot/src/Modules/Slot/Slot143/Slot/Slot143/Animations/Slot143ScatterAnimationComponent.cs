/*
 * Builds scatter-win and stop animations for a multi-engine slot. It picks free-spin or
 * regular-spin expandable-wild operations depending on the slot state. The wild activators are
 * read in Initialize, so Initialize must run before any scatter line animation is built. The
 * landing animators are shared by every stop action.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
	internal class Slot143ScatterAnimationComponent : MultiEngineScatterAnimationComponent
	{
		private readonly IList<ILandingAnimator> _landingAnimators;
		/// <summary>
		/// The free-spin operations arrive as Slot143FreeSpinsExpandableWildOperations but are held
		/// through the base type, so either set can feed the same variable below.
		/// </summary>
		private readonly ExpandableWildOperations _freeSpinsWildOperations;
		private readonly Slot143RegularSpinsExpandableWildOperations _regularSpinsWildOperations;
		/// <summary>
		/// Null until Initialize runs; it is indexed per engine in BuildScatterLineAnimation.
		/// </summary>
		private ReadOnlyCollection<IReelAnimationActivator> _wildAnimationActivators;
		
		public Slot143ScatterAnimationComponent(Slot143FreeSpinsExpandableWildOperations freeSpinsExpandableWildOperations,
			Slot143RegularSpinsExpandableWildOperations regularSpinsWildOperations,
			IList<ILandingAnimator> landingAnimators)
		{
			_landingAnimators = landingAnimators;
			_freeSpinsWildOperations = freeSpinsExpandableWildOperations;
			_regularSpinsWildOperations = regularSpinsWildOperations;
		}

		public override void Initialize()
		{
			base.Initialize();
			// The cast expects the environment to be a MultiEngineMachineEnvironment. Any other
			// type throws InvalidCastException here.
			_wildAnimationActivators = ((MultiEngineMachineEnvironment)MachineEnvironment).MultiEngineWildActivators;
		}
		
		
		protected override AbstractIntervalAction CreateSlotStopAction(TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// The landing animators get the Stop state before the per-engine stop actions are
			// built in series with anticipation.
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i => new Slot143SlotStopAction(
				i, _reelEngines[i], _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
				_gameConfigs[i].AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator[i],
				_landingAnimators));
		}

		protected override AbstractIntervalAction BuildScatterLineAnimation(TelmeRia.Core.ReelNetAPI.SpinResponse response)
		{
			// The landing animators are processed here as well, so building the scatter line
			// animation also sends them the Stop state.
			BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
			var soundModel = GetRegularSoundModel();
			// The choice is made once per call, and every engine in that spin uses the same set of
			// operations.
			ExpandableWildOperations wildOperation =  MachineEnvironment.SlotState.IsRegularFreespins ? _freeSpinsWildOperations : _regularSpinsWildOperations;
			// Unlike the regular line action, scatter and wild ids come from Slot143Constants
			// rather than per-engine lists. The start-spin sound is passed along with the win
			// sound.
			return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new Slot143ScatterExpandableWildLineAction(
				_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
				_slotParams.MultiLineModels[i],
				_linesRenderObjects[i], _gameConfigs[i].FreeSpinConfig, "repeated",
				soundModel.GetWinSound(), soundModel.GetStartSpinSound(), Slot143Constants.ScatterIds,
				Slot143Constants.WildIds, _slotParams.WildEnumerator, _wildAnimationActivators[i], wildOperation
			));
		}
	}
}
