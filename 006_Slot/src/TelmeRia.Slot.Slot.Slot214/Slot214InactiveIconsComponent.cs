/*
 * Decides which icon ids count as active or inactive for icon filtering and drives the indicator
 * nodes. The normal ids run 33 down to 24. The value of progressive _progressiveId says how many
 * of them, taken from the top, become inactive. Icon 19 is also inactive when progressive 7
 * reaches 5. When the random-wild condition holds at request time, a fixed set replaces all of
 * this: inactive {2, 15}, active 3 to 12. Filtering is switched off and ResetInactiveIcons is
 * raised when the reels stop. The End message restores all normal ids as active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot214.Features
{
    internal sealed class Slot214InactiveIconsComponent : ListenerSlotComponent,
        IRunnerComponent,
        IInactiveIconsProvider,
        IListener<End>,
        IListener<Recovery>
    {
        private const int ScatterMaxCount = 5;
        private const int ScatterCountProgressiveId = 7;
        private const int FirstCommonIconId = 3;
        private const int CommonIconsCount = 10;

        private readonly int _progressiveId;
        private readonly IConditionProvider _conditionProvider;

        /// <summary>
        /// Sorted descending ([33, 32, ..., 24]) so Take(n) marks the highest ids inactive first.
        /// </summary>
        private readonly List<int> _normalIconIds = Enumerable.Range(24, 10)
            .OrderByDescending(x => x).ToList();

        private List<AbstractNode> _iconIndicators;
        private bool _isWalkingWildsInactive;
        private ICondition<SpinResponse> _randomWildCondition;

        public event Action ResetInactiveIcons;
        public List<int> ActiveIcons { get; private set; } = new List<int>();
        public List<int> InactiveIcons { get; private set; } = new List<int>();
        public bool IsFilteringActive { get; private set; }

        private int ScatterIconId => 19;

        public Slot214InactiveIconsComponent(int progressiveId, IConditionProvider conditionProvider)
        {
            _progressiveId = progressiveId;
            _conditionProvider = conditionProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
            GameStateMachine.Stop.Entered += OnReelsStopped;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
                GameStateMachine.Stop.Entered -= OnReelsStopped;
            }

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            // The condition is fetched here, so OnMakeRequest must not fire before Initialize.
            _randomWildCondition =
                _conditionProvider.GetCondition<ICondition<SpinResponse>>(Slot214Constants.RandomWildActive);

            _iconIndicators = MachineEnvironment.SlotScene.FindAllByPattern<AbstractNode>("symbol_{0}");

            // At startup the inactive state is rebuilt only in regular mode.
            if (StartGameResponse.freeSpinModeId == 0)
            {
                HideInactiveIcons(StartGameResponse);
            }
        }

        private void OnMakeRequest(SpinResponse current, SpinResponse previous)
        {
            // Stored so that a later CheckInactiveIcons in the same spin also applies the fixed
            // wild filter.
            _isWalkingWildsInactive = _randomWildCondition.IsSatisfied(current);

            if (!_isWalkingWildsInactive)
            {
                return;
            }

            SetRegularSlotFilterMode();
            IsFilteringActive = true;
        }

        private void OnReelsStopped()
        {
            // Clears filtering on every stop, even if CheckInactiveIcons turned it on, and lets
            // listeners reset their state.
            IsFilteringActive = false;
            ResetInactiveIcons?.Invoke();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Runs in regular mode, or in mode -1 while respins remain.
            if (CurrentResponse.freeSpinModeId == 0
                || (CurrentResponse.freeSpinModeId == -1 && CurrentResponse.ReSpinCount > 0))
            {
                HideInactiveIcons(CurrentResponse);
            }
        }

        private void HideInactiveIcons(SpinResponse response)
        {
            CheckInactiveIcons(response);

            var scatterCount = response.GetProgressValue(_progressiveId);
            for (var i = 0; i < _iconIndicators.Count; i++)
            {
                // Indicator i goes "off" when i is below the scatter count. For example, a count
                // of 3 turns indicators 0 to 2 off and the rest on.
                _iconIndicators[i].PostStateMachineEvent(scatterCount > i ? "off" : "on");
            }
        }

        public void Handle(End message)
        {
            InactiveIcons.Clear();
            // A new copy of the normal ids, so later changes to ActiveIcons leave _normalIconIds
            // untouched.
            ActiveIcons = _normalIconIds.ToList();
            IsFilteringActive = false;
        }

        public void Handle(Recovery message)
        {
            if (CurrentResponse.freeSpinModeId == 0)
            {
                CheckInactiveIcons(CurrentResponse);
            }
        }

        private void CheckInactiveIcons(SpinResponse response)
        {
            var scatterCount = response.GetProgressValue(_progressiveId);
            // A count of 3 gives inactive [33, 32, 31] and active [30 ... 24]. Any count above 10
            // makes all ten inactive, and 0 or less makes none inactive.
            InactiveIcons = _normalIconIds.Take(scatterCount).ToList();
            ActiveIcons = _normalIconIds.Except(InactiveIcons).ToList();

            var isScatterInactive = response.GetProgressValue(ScatterCountProgressiveId) == ScatterMaxCount;
            if (isScatterInactive)
            {
                InactiveIcons.Add(ScatterIconId);
            }

            // SetRegularSlotFilterMode assigns new lists, replacing the progress-based lists built
            // above, including any added scatter id.
            if (_isWalkingWildsInactive)
            {
                SetRegularSlotFilterMode();
            }

            // Filtering stays on if any of the three sources applies.
            IsFilteringActive = scatterCount > 0 || _isWalkingWildsInactive || isScatterInactive;
        }

        private void SetRegularSlotFilterMode()
        {
            // Enumerable.Range(3, 10) yields ids 3 through 12.
            InactiveIcons = new List<int> {2, 15};
            ActiveIcons = Enumerable.Range(FirstCommonIconId, CommonIconsCount).ToList();
        }
    }
}
