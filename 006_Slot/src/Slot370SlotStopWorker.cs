/*
 * Runs the reel-stop step of a spin. In regular spins it first plays the precog animation and
 * awaits it on the current stage's token. It then passes the current and previous responses to the
 * landing animators, and finally runs the slot's stop action on the frame pulse. The landing
 * animators therefore receive the responses before the stop action starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot370.Features.Precog;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Adobe;
using Monosyne.Scene.V3.Adobe.AnimationEventsData;
using Slots.Common.Models;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370SlotStopWorker: IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlotActionProvider _slotActionProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot370PrecogController _precogController;
        private readonly IStageHolder _stageHolder;
        private readonly ICondition _isBaseGameCondition;

        public Slot370SlotStopWorker(IFramePulse framePulse, ISlotActionProvider slotActionProvider, 
            IResponseProvider<SpinResponse> responseProvider, IList<ILandingAnimator> landingAnimators,
            Slot370PrecogController precogController, IStageHolder stageHolder, IConditionProvider conditionProvider)
        {
            _framePulse = framePulse;
            _slotActionProvider = slotActionProvider;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _precogController = precogController;
            _stageHolder = stageHolder;
            // Fetched once by the name IsRegularSpins; while it is false, the precog step is
            // skipped.
            _isBaseGameCondition = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_isBaseGameCondition.IsSatisfied())
            {
                // Uses the stage token rather than the worker token, so precog ends with the
                // stage.
                await _precogController.PlayPrecogAnimationAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }

            // Static helper that receives both the current and the previous response together with
            // every registered landing animator.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current,_responseProvider.Previous, _landingAnimators);
            
            // GetAction is called on each run, and the worker finishes when that action completes
            // or the token cancels it.
            await _framePulse.StartActionSafeAsync(_slotActionProvider.GetAction(), token).WithCancellation(token);
        }
    }
}
