/*
 * Builds the stop animation used when the reels stop, handing the same landing animator list to
 * every engine's stop action. CreateSlotStopAction first passes the stop state and that list to
 * BaseLandingAnimator.ProcessResponse. It then builds one anticipation-aware series action across
 * all engines, with a Slot147SlotStopAction for each engine index.
 */
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot147.Animations.Actions;

namespace TelmeRia.Slot.Slot.Slot147.Animations;

internal class Slot147BonusAnimationComponent : MultiEngineScaleBonusAnimationComponent
{
    /// <summary>
    /// Shared by reference with every Slot147SlotStopAction created below, so the animators seen by
    /// ProcessResponse are the same instances the stop actions receive.
    /// </summary>
    private readonly IList<ILandingAnimator> _landingAnimators;

    public Slot147BonusAnimationComponent(IList<ILandingAnimator> landingAnimators)
    {
        _landingAnimators = landingAnimators;
    }
    
    protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
    {
        // Runs before any per-engine stop action is built.
        BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
        
        // The factory receives an engine index i, and every per-engine argument is taken from the
        // parallel lists at that same index.
        return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
            i => new Slot147SlotStopAction(i, _reelEngines[i], _responseHolder.SubViewReels[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator[i], _landingAnimators));
    }
}
