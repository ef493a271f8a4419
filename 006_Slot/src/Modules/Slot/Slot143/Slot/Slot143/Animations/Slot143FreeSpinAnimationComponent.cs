/*
 * Drives free-spin animations across several reel engines. For each spin it builds one
 * expandable-wild line action and one stop action per engine, and runs them through the
 * multi-engine helpers. Initialize must run before any spin animation is built. It fills the wild
 * icon list and replaces the scatter-to-free-spin transition animation. The landing animators
 * passed to the constructor are shared with every stop action.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.ExpandableWilds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot143.Animations
{
	internal class Slot143FreeSpinAnimationComponent : MultiEngineFreeSpinAnimationComponent
	{
		private readonly ExpandableWildOperations _wildOperations;
		private readonly IList<ILandingAnimator> _landingAnimators;
		/// <summary>
		/// Filled in Initialize and reused by every engine's line action; it is null until
		/// Initialize has run.
		/// </summary>
		private List<int> _wildsIconsIndexes;

		public Slot143FreeSpinAnimationComponent(ExpandableWildOperations wildOperations, IList<ILandingAnimator> landingAnimators)
		{
			_wildOperations = wildOperations;
			_landingAnimators = landingAnimators;
		}

		public override void Initialize()
		{
			base.Initialize();
			// The list is built once from the slot's configured wild icons and holds only their
			// IconIndex values.
			_wildsIconsIndexes = MachineEnvironment.SlotParams.WildIcons.Select(icon => icon.IconIndex).ToList();
			// The lazy animation is built when the transition happens. The delegate below returns
			// a zero-length empty action, so entering free spins adds no delay.
			GameStateMachine.ScatterToFreeSpin.SetLazyAnimation(GetFreeSpinsDelayAnimation);
		}
		private AbstractIntervalAction GetFreeSpinsDelayAnimation(TelmeRia.Core.ReelNetAPI.SpinResponse current, TelmeRia.Core.ReelNetAPI.SpinResponse previous)
		{
			return new EmptyIntervalAction(0);
		}
        protected override AbstractIntervalAction CreateFreeSpinAnimation(TelmeRia.Core.ReelNetAPI.SpinResponse response)
        {
	        // Engine i gets its own sub view reels, win lines, line model, renderer and wild
	        // activator, while the win sound and wild operations are shared by all engines.
	        return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new Slot143FreeSpinExpandableWildLineAction(
		        _reelEngines[i],
		        _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
		        _slotParams.MultiLineModels[i], _linesRenderObjects[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _wildsIconsIndexes,
		        MachineEnvironment.FreeSpinSoundModel.GetWinSound(),
		        _slotParams.WildEnumerator, _wildAnimationActivators[i], _wildOperations
	        ));
        }
		
        protected override AbstractIntervalAction CreateSlotStopAction(TelmeRia.Core.ReelNetAPI.SpinResponse response,
	        Core.BaseGame.Config.ISpinConfig spinConfig, Core.Sounds.IReelSoundModel soundModel)
        {
            // The landing animators are fed the Stop state before the stop actions that share the
            // same list are created. Free spins use each engine's FreeSpinConfig and the parallel
            // anticipation helper, where regular spins use the series helper.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i => new Slot143SlotStopAction(
		        i, _reelEngines[i], _responseHolder.SubViewReels[i], _gameConfigs[i].FreeSpinConfig,
		        _gameConfigs[i].AnticipationConfig, soundModel, MachineEnvironment.AnticipatorActivator[i], 
		        _landingAnimators));
        }
    }
	
}
