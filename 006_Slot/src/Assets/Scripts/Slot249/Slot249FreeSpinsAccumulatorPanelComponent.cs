/*
 * Drives the free-spins accumulator panel. It builds the progress counts, multiplier labels and a
 * jackpot figure from the current spin response and the feature bet manager, then pushes them to
 * Slot249FreeSpinPanelAnimationController. As a runner component after regular spins or regular
 * autospins, it holds the awaiter while changed counters animate one after another. On slot start,
 * bet change and free-spin end it rewrites the counters without animation. The last shown counts
 * are kept so only changed items are touched, and the SlotStarted callback relies on the
 * conditions and bet manager set up in Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot249
{
    public class Slot249FreeSpinsAccumulatorPanelComponent : SlotComponent, IRunnerComponent, 
            IListener<UpdateCount>, 
            IListener<End>, 
            IListener<BetChanged>
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly Slot249FreeSpinPanelAnimationController _animationController;

        /// <summary>
        /// Counts last shown, by ordered position; null until the first update, which makes every
        /// item count as changed.
        /// </summary>
        private List<int> _previousProgressFreeSpinsCountList;
        private ICondition _regularSpinCondition;
        private ICondition _freeSpinCondition;
        private FeatureBetFeatureManager _betManager;
        /// <summary>
        /// Filled from the first response that reaches GetProgressFeature and not refreshed
        /// afterwards; it is the base list into which bet-specific items are merged.
        /// </summary>
        private IList<ProgressItem> _defaultProgressFeatureList;
        private ISlotGame _graphicsSlotGame;
        /// <summary>
        /// True during autospins outside free spins, so Run also animates counters when the
        /// regular-spin condition alone is not met.
        /// </summary>
        private bool isRegularAutoSpin => MachineEnvironment.SlotState.IsAutospins && !_freeSpinCondition.IsSatisfied();

        private IList<ProgressItem> GetDefaultProgress()
        {
            return GetOrderedProgressItems(_defaultProgressFeatureList);
        }
        
        public Slot249FreeSpinsAccumulatorPanelComponent(
            IConditionProvider conditionProvider,
            Slot249FreeSpinPanelAnimationController animationController)
        {
            _conditionProvider = conditionProvider;
            _animationController = animationController;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            
            MachineEnvironment.EventAggregator.AddListener(this);
            _betManager = MachineEnvironment.BetManager as FeatureBetFeatureManager;
            _regularSpinCondition = _conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            _freeSpinCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        private void OnSlotStarted()
        {
            // The feature bet popup is requested only when the game starts in regular spins and
            // the start response is not a bonus.
            if (_regularSpinCondition.IsSatisfied() && !StartGameResponse.IsBonus)
            {
                MachineEnvironment.EventAggregator.SendMessageAsync<Slot249StartFeatureBetPopupEvent>();
            }
            
            RestoreFreeSpinsCounters();
            UpdateJackpot();
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            
            _graphicsSlotGame = context.GraphicsSlotGame;
            // Unsubscribe detaches this handler through _graphicsSlotGame, so Load has to run
            // before Unsubscribe.
            _graphicsSlotGame.SlotStarted += OnSlotStarted;
        }

        public override void Unsubscribe()
        {
            _graphicsSlotGame.SlotStarted -= OnSlotStarted;
            
            base.Unsubscribe();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Counters animate only for regular spins; during free spins only the jackpot text is
            // refreshed.
            if (_regularSpinCondition.IsSatisfied() || isRegularAutoSpin)
            {
                UpdateFreeSpinsCounters(awaiter);
            }
            
            UpdateJackpot();
        }

        private void RestoreFreeSpinsCounters()
        {
            var freeSpinsProgressiveList = GetProgressFeature(CurrentResponse);

            // Multiplier labels are rewritten on every restore, whether or not the counts changed.
            UpdateMultipliers(freeSpinsProgressiveList);

            var freeSpinsProgressCountList = freeSpinsProgressiveList.Select(i => i.value).ToList();
            for (int i = 0; i < freeSpinsProgressCountList.Count; i++)
            {
                // A null previous list means nothing has been shown yet, so every counter is
                // written.
                if(_previousProgressFreeSpinsCountList == null || freeSpinsProgressCountList[i] != _previousProgressFreeSpinsCountList[i])
                {
                    _animationController.UpdateFreeSpinsCounters(i, freeSpinsProgressCountList[i].ToString());    
                }
            }

            _previousProgressFreeSpinsCountList = freeSpinsProgressCountList;
        }

        /// <summary>
        /// async void, so the caller cannot await it. AddRef before the first await and Release
        /// after the loop keep the runner awaiter open until every changed counter has finished
        /// animating.
        /// </summary>
        private async void UpdateFreeSpinsCounters(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            var freeSpinsProgressiveList = GetProgressFeature(CurrentResponse);

            var freeSpinsProgressCountList = freeSpinsProgressiveList.Select(i => i.value).ToList();
            for (int i = 0; i < freeSpinsProgressCountList.Count; i++)
            {
                if(_previousProgressFreeSpinsCountList == null || freeSpinsProgressCountList[i] != _previousProgressFreeSpinsCountList[i])
                {
                    // Awaiting inside the loop plays the animations one at a time, in ascending
                    // progressId order.
                    await _animationController.RunUpdateFreeSpinsCounterAnimationAsync(i, freeSpinsProgressCountList[i].ToString());
                }
            }

            _previousProgressFreeSpinsCountList = freeSpinsProgressCountList;
            awaiter.Release();
        }

        /// <summary>
        /// With FeatureBetId 0 the default list is returned. Otherwise the items for the current
        /// bet id and feature bet value replace default items with the same progressId. Example:
        /// defaults with ids 2, 3, 5 and a current item for id 3 only give default 2, current 3,
        /// default 5.
        /// </summary>
        private IList<ProgressItem> GetProgressFeature(SpinResponse response)
        {
            if (_defaultProgressFeatureList == null)
            {
                SaveDefaultProgress(response);
            }
            
            if (_betManager.FeatureBetId == 0)
            {
                return GetDefaultProgress();
            }
            
            // A copy, so that replacing items does not change the cached defaults.
            var result = new List<ProgressItem>(_defaultProgressFeatureList);

            var currentProgress = GetCurrentProgress(response);

            // When the counts match, the current items are used directly, without checking their
            // ids against the defaults.
            if (_defaultProgressFeatureList.Count == currentProgress.Count)
            {
                return GetOrderedProgressItems(currentProgress);
            }
            
            foreach (var item in currentProgress)
            {
                for (var i = 0; i < result.Count; i++)
                {
                    // There is no break, so if several current items share a progressId, the last
                    // one wins.
                    if (item.progressId == result[i].progressId)
                    {
                        result[i] = item;
                    }
                }
            }

            return GetOrderedProgressItems(result);
        }

        private List<ProgressItem> GetCurrentProgress(SpinResponse response)
        {
            return response.GetProgressFeature()
                .Where(i => i.id == _betManager.BetId && i.featureBet == _betManager.FeatureBetValue).ToList();
        }

        private void SaveDefaultProgress(SpinResponse response)
        {
            _defaultProgressFeatureList = response.GetDefaultProgressFeature();
        }

        private void UpdateMultipliers(IEnumerable<ProgressItem> freeSpinsProgressiveList)
        {
            // The label is the progressId, not the count, with an x suffix; progressId 3 gives
            // "3x" at that position.
            var freeSpinsProgressMultiplierList = freeSpinsProgressiveList.Select(i => i.progressId).ToList();
            for (int i = 0; i < freeSpinsProgressMultiplierList.Count; i++)
            {
                string textValue = $"{freeSpinsProgressMultiplierList[i]}x";
                _animationController.UpdateMultipliers(i, textValue);
            }
        }

        private void UpdateJackpot()
        {
            // Only the first progressive state is used, and its prize pool is rounded down before
            // it is added.
            var coinsPrizePool = CurrentResponse.ProgressiveStates.Cast<ProgressiveState>().First().coinsPrizePool;
            var roundedCoinsPrizePool = Math.Floor(coinsPrizePool);

            var totalBet = _betManager.FeatureValue * _betManager.FeatureBetValue;
            
            // Example: FeatureValue 2 and FeatureBetValue 10 give a total bet of 20, so a pool of
            // 1234.7 shows 20 * 500 + 1234 = 11234.
            var jackpotWinAmount = totalBet * 500 + roundedCoinsPrizePool;
            var textValue = jackpotWinAmount.ToCommaSeparatedString();
            _animationController.UpdateJackpot(textValue);
        }

        private void UpdateFreeSpinsWinAmount()
        {
            var totalFreeSpinsAmount = CurrentResponse.TotalFreeSpins;
            // With TotalFreeSpins 10, CurrentFreeSpins 10 gives 1 and CurrentFreeSpins 1 gives 10.
            var currentFreeSpinsAmount = totalFreeSpinsAmount - CurrentResponse.CurrentFreeSpins + 1;

            var totalFreeSpinsAmountText = totalFreeSpinsAmount.ToString();
            var currentFreeSpinsAmountText = currentFreeSpinsAmount.ToString();

            _animationController.UpdateFreeSpinsWinAmount(totalFreeSpinsAmountText, currentFreeSpinsAmountText);
        }
        
        private IList<ProgressItem> GetOrderedProgressItems(IList<ProgressItem> progressItemList)
        {
            // Ascending progressId order fixes which panel slot each item lands in, so slot i
            // shows the i-th smallest id.
            return progressItemList.OrderBy(i => i.progressId).ToList();
        }

        public void Handle(UpdateCount message)
        {
            UpdateFreeSpinsWinAmount();
        }

        public void Handle(BetChanged message)
        {
            // A bet change can switch the progress set and the total bet, so both the counters and
            // the jackpot are recomputed.
            RestoreFreeSpinsCounters();
            UpdateJackpot();
        }

        public void Handle(End message)
        {
            // After free spins end, the counters are rewritten without animation and the stored
            // counts are replaced.
            RestoreFreeSpinsCounters();
        }

        public override void Deinitialize()
        {
            // Removes the listener added in Initialize, so no messages arrive after teardown.
            MachineEnvironment.EventAggregator.RemoveListener(this);

            base.Deinitialize();
        }
    }
}
