/*
 * Cycles a reward icon through a list of benefit states until it is disposed. AnimateRewardBenefit
 * turns each benefit into a step that shows that state and then waits StateDelay. It chains these
 * steps into one sequence and replays it through an ActionLauncher driven by the frame pulse.
 * Every step reads and writes _currentState, so a step whose benefit is already shown does
 * nothing. Dispose stops both the replay loop and any further state changes.
 */
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2
{
    public class RewardIconAnimator : IDisposable
    {
        private const int StateDelay = 1500;

        private readonly CancellationTokenSource _disposeCts;
        private readonly IPoRewardIconStateBehavior _rewardIconState;
        private readonly IFramePulse _framePulse;

        private IBenefitIconState _currentState;

        public RewardIconAnimator(IPoRewardIconStateBehavior rewardIconState, IFramePulse framePulse)
        {
            this._rewardIconState = rewardIconState;
            this._framePulse = framePulse;
            this._disposeCts = new CancellationTokenSource();
        }

        public async void AnimateRewardBenefit(IList<IBenefitIconState> benefits)
        {
            // A null or empty list shows the default state once and starts no loop.
            if (benefits.IsNullOrEmpty())
            {
                this._rewardIconState.ShowDefaultState();
                return;
            }

            var actions = new List<AbstractIntervalAction>();
            benefits.ForEach(b => actions.Add(this.GetStateActionWithDelay(() =>
            {
                // Cancellation is checked again here because the loop below only checks it between
                // passes. Comparing with _currentState means [A, B] alternates A, B, A, B, while a
                // one-item list is shown on the first pass only.
                if (this._disposeCts.IsCancellationRequested == false && b != this._currentState)
                {
                    this._currentState = b;
                    this._rewardIconState.ShowBenefitState(this._currentState);
                }
            })));
            var sequenceInterval = new SequenceInterval(actions);
            var actionLauncher = new ActionLauncher(this._framePulse);
            // Because the method is async void, callers cannot await it; the loop keeps replaying
            // the whole sequence until Dispose is called.
            while (this._disposeCts.IsCancellationRequested == false)
            {
                await actionLauncher.StartActionAsync(sequenceInterval);
            }
        }

        private AbstractIntervalAction GetStateActionWithDelay(Action stateAction)
        {
            return new SequenceInterval(new FuncIntervalAction(stateAction), new EmptyIntervalAction(StateDelay));
        }

        public void Dispose()
        {
            this._disposeCts.Cancel();
        }
    }
}
