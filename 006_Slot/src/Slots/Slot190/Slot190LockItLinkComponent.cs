/*
 * Runs the lock-it-link respin feature for this slot. Sticky single positions and the stacked
 * rectangular sets from each spin response are pushed into the shared state controller, and the
 * animator plays them through the action launcher. While the feature is active, entering the Stop
 * state starts preparing boundle resources for the sets the next response drops, and
 * SynchronizeAsync waits for that work before the base synchronization runs. After the final win
 * animation the component sends BonusFinished, or, when a set reaches the animator's bonus size,
 * it releases the awaiter from a BonusRecovery message. Start and End messages turn the
 * controller's active flag on and off and reset state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LockItLink;
using TelmeRia.Slot.Components.LockItLink.Rect;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Components.LockItLink;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190LockItLinkComponent : LockItLinkComponent<RectLockItLinkStackItem>,
        IListener<LockItLinkEvents.BonusRecovery>
    {
        /// <summary>
        /// Reel count is the row width used to turn a flat position index into grid coordinates.
        /// </summary>
        private readonly int _reelCount;
        protected readonly RectBoundleResourceManager _boundleResourceManager;
        private Task _boundlePrapareTask;
        /// <summary>
        /// Holds the awaiter from the latest BonusRecovery message and is released only after the
        /// win animation when HasBonus is true.
        /// </summary>
        private readonly OnceDisposableAwaiter _recoveryAwaiter = new OnceDisposableAwaiter();

        // current rule: if any single set has min bonus size -> bonus
        private bool HasBonus => _stateController.CurrentSet
            .Select(i => i.Bounds)
            .Any(s => s.Width >= _bonusCondition.Width && s.Height >= _bonusCondition.Height);
        /// <summary>
        /// Minimum width and height a set needs to count as a bonus, copied once from the animator
        /// in the constructor.
        /// </summary>
        private Size _bonusCondition;

        public Slot190LockItLinkComponent(IStateController<RectLockItLinkStackItem> stateController,
            IStackItemConverter<RectLockItLinkStackItem> converter,
            IBonusLockItLinkAnimator<Size> animator,
            ILockItLinkConfig config,
            RectBoundleResourceManager boundleResourceManager,
            int reelCount)
            : base(stateController, converter, animator, config)
        {
            _boundleResourceManager = boundleResourceManager;
            _reelCount = reelCount;
            _bonusCondition = animator.BonusCondition;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Preparation hooks into entering the Stop state, so boundle work can start before the
            // response is synchronized.
            GameStateMachine.Stop.Entering += PrepareAnimations;
        }

        public override void Unsubscribe()
        {
            // Detached before the base unsubscribe, the reverse of the order in Subscribe.
            GameStateMachine.Stop.Entering -= PrepareAnimations;
            base.Unsubscribe();
        }

        protected override Task PushSingleAsync(CancellationToken token)
        {
            // Only entries that cover exactly one position, so positions[0] below is that single
            // position.
            List<LockItLinkStackItem> lockIt = CurrentResponse
                .GetLockItLink()
                .Where(i => i.positions.Count == 1)
                .ToList();
            // add singles to any set which has no single
            List<int> presentedPairs = _stateController.CurrentSet
                .SelectMany(i => i.Positions)
                .ToList();
            // Sticky positions not covered by any current set; each one becomes a new one-cell
            // set.
            List<int> missedPositions = CurrentResponse.StickyIndexes
                .Except(presentedPairs)
                .ToList();
            List<RectLockItLinkStackItem> sets = new List<RectLockItLinkStackItem>();
            foreach (int position in missedPositions)
            {
                LockItLinkStackItem stackItem = lockIt.FirstOrDefault(i => i.positions[0] == position);
                
                // A sticky position with no matching single entry gets a reward of 0.
                sets.Add(CreateSingle(position, stackItem?.reward ?? 0));
            }

            // Existing sets are kept and the new singles are appended, so this step only adds to
            // the state.
            return _stateController.UpdateAsync(_stateController.CurrentSet.Concat(sets).ToList(), token);
        }

        protected override Task StickSingleAsync()
        {
            return _actionLauncher.StartActionAsync(_animator.BuildIdleAction());
        }

        protected override Task PushStackedAsync(CancellationToken token)
        {
            List<RectLockItLinkStackItem> stackedItems = CurrentResponse
                .GetLockItLink()
                .Select(i => _converter.Convert(i))
                .ToList();

            // Unlike the single push, the state is replaced outright by the converted response
            // entries.
            return _stateController.UpdateAsync(stackedItems, token);
        }

        protected override Task StickStackedAsync()
        {
            return _actionLauncher.StartActionAsync(GetStackingAction());
        }

        protected override Task FinishStacksAsync()
        {
            // The returned task ends with the win animation; the follow-up below runs as a
            // continuation and is not part of it.
            Task winTask = _actionLauncher.StartActionAsync(_animator.BuildWinAction());

            if (!HasBonus)
            {
                winTask.ContinueWith((t) =>
                {
                    // No set reaches the bonus size, so the feature ends here with BonusFinished.
                    MachineEnvironment.EventAggregator.SendMessage<SlotEvents.BonusFinished>(null);
                });
            } else
            {
                winTask.ContinueWith((t) =>
                {
                    // Bonus case: the awaiter handed over by BonusRecovery is released instead of
                    // sending BonusFinished.
                    _recoveryAwaiter.Release();
                });
            }

            return winTask;
        }

        private void PrepareAnimations()
        {
            // Outside the feature, entering Stop needs no boundle preparation.
            if (!_stateController.IsActive)
            {
                return;
            }

            IList<RectLockItLinkStackItem> sets = GetBoundlesToCreate();
            try
            {
                // The task is stored for SynchronizeAsync to await; the catch covers only a
                // cancellation thrown while the call starts.
                _boundlePrapareTask = _boundleResourceManager.PrepareBoundlesAsync(sets.Select(i => i.Bounds.Size()), Token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected virtual IList<RectLockItLinkStackItem> GetBoundlesToCreate()
        {
            List<RectLockItLinkStackItem> response = CurrentResponse
                .GetLockItLink()
                .Select(i => _converter.Convert(i))
                .ToList();

            // Sets present now but absent from the converted response; which items count as equal
            // depends on the equality of RectLockItLinkStackItem.
            return _stateController.CurrentSet
                .Except(response)
                .ToList();;
        }

        public override void Handle(LockItLinkEvents.Start message)
        {
            _stateController.IsActive = true;
            // The start message's awaiter becomes the feature awaiter used by the base flow.
            _featureAwaiter.Reset(message.Awaiter);
        }

        public override void Handle(LockItLinkEvents.End message)
        {
            _stateController.IsActive = false;
            // The end message's awaiter is released at once, then the animator and boundle
            // resources are cleared for the next feature.
            message.Awaiter.Release();
            _animator.Reset();
            _boundleResourceManager.Reset();
        }

        protected override async Task SynchronizeAsync()
        {
            try
            {
                if (_boundlePrapareTask != null)
                {
                    // Waiting for preparation first means the boundle resources exist before the
                    // base synchronization; the field is cleared so the next call does not wait on
                    // it again.
                    await _boundlePrapareTask;
                    _boundlePrapareTask = null;
                }

                await base.SynchronizeAsync();
            }
            catch (OperationCanceledException)
            {
                // dont care
            }
        }

        public void Handle(LockItLinkEvents.BonusRecovery message)
        {
            _recoveryAwaiter.Reset(message.Awaiter);
        }

        protected RectLockItLinkStackItem CreateSingle(int position, double reward)
        {
            // Row-major mapping: with 5 reels, position 7 gives x = 2 and y = 1, a 1x1 rectangle
            // at column 2, row 1.
            int x = position % _reelCount;
            int y = position / _reelCount;
            var bounds = new Rectangle(x, y, 1, 1);

            return new RectLockItLinkStackItem()
            {
                Bounds = bounds,
                Positions = new List<int>() { position },
                Reward = reward,
            };
        }
    }
}
