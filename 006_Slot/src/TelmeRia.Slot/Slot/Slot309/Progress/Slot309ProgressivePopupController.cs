/*
 * Shows the progressive popup for one result and plays its outcome sequence. Initialization
 * creates the UI control and a token linked to the stage token. Closing the popup cancels that
 * token. Initialization then fills in the average bet, the character states and the jackpot
 * values. OnStart shows the popup and, for a jackpot, cycles random highlights. It then either
 * plays the top-jackpot animation or moves the winning item to its new state, and finally
 * completes. Cancellation at any step skips straight to Complete.
 */
namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne;
    using Monosyne.Ext.Utils;
    using Slots.Common.Machines.Resources;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils;
    using System.Threading;
    using Slots.Common.Controllers;
    using System.Threading.Tasks;

    internal class Slot309ProgressivePopupController : ControllerWithResultBase
    {
        protected readonly ISlotUiControlFactory _factory;
        protected readonly Slot309ProgressiveDto _progressiveDto;
        protected readonly IStageHolder _stageHolder;

        protected Slot309ProgressivePopupUiControl _popup;
        /// <summary>
        /// This token is cancelled by the stage or by the popup's OnClosed event, so closing the
        /// popup ends the running animations in OnStart.
        /// </summary>
        protected CancellationToken _linkedToken;
        private CancellationTokenSource _linkedTokenSource;

        private void SetAverageBet(double betValue)
        {
            _popup.SetAverageBet(betValue.ToShortenedString());
        }

        public Slot309ProgressivePopupController(IStageHolder stageHolder, ISlotUiControlFactory factory, Slot309ProgressiveDto progressiveDto)
        {
            _factory = factory;
            _progressiveDto = progressiveDto;
            _stageHolder = stageHolder;
        }

        private void SetItemsState(IDictionary<int, int> itemsDictionary)
        {
            itemsDictionary.ForEach(i => _popup.SetItemState(i.Key, GetItemState(i.Value)));
        }

        private void SetItemsValues(IDictionary<int, long> winAmountItemsDictionary)
        {
            winAmountItemsDictionary.ForEach(i => _popup.SetItemJackpotValue(i.Key, i.Value));
        }

        /// <summary>
        /// Maps the numeric item states from the data: 0 to "inactive", 1 to "idle" and 2 to
        /// "hide". Any other value yields an empty name.
        /// </summary>
        private string GetItemState(int state)
        {
            switch (state)
            {
                case 0:
                    return "inactive";
                case 1:
                    return "idle";
                case 2:
                    return "hide";
                default:
                    return string.Empty;
            }
        }

        protected Task UpdateProgressiveStateAsync(int itemId, string stateName, CancellationToken token)
        {
            return _popup.SetItemStateAsync(itemId, stateName, token);
        }

        protected Task ShowWinTopJackpotAnimationAsync(CancellationToken token)
        {
            return _popup.ShowWinTopJackpotAnimationAsync(token);

        }

        public void SubscribeOnClose(CancellationTokenSource tokenSource)
        {
            // The handler cancels the given source whenever the popup closes, whatever the result.
            _popup.OnClosed += _ => tokenSource.Cancel();
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _factory.CreateAndInitializeAsync<Slot309ProgressivePopupUiControl>(token);

                CreateLinkedToken();

                SetAverageBet(_progressiveDto.AverageBet);
                SetItemsState(_progressiveDto.AdditionalItemStates);
                SetItemsValues(_progressiveDto.JackpotItemsWinAmounts);


                // For a non-top jackpot, the winning item first shows its default state, so that
                // UpdateProgressiveStateAsync in OnStart animates it from there.
                if (_progressiveDto.IsJackpot && !_progressiveDto.IsTopJackpotWin)
                {
                    _popup.SetItemState(_progressiveDto.WinItemId, GetItemState(_progressiveDto.ItemDefaultStateId));
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            try
            {
                // The modal popup is not awaited here, so the animations below run while it is on
                // screen.
                _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, _linkedToken);

                if (_progressiveDto.IsJackpot)
                {
                    await RunRandomCharacterAnimationAsync(_linkedToken);
                }
                // The top-jackpot animation replaces the per-item state change; the two never both
                // run.
                if (_progressiveDto.IsTopJackpotWin)
                {
                    await ShowWinTopJackpotAnimationAsync(_linkedToken);
                }
                else
                {
                    await UpdateProgressiveStateAsync(_progressiveDto.WinItemId, _progressiveDto.StateName, _linkedToken);
                }
            }
            catch (OperationCanceledException)
            {
            }
            Complete(Monosyne.Unit.Nothing);
        }

        protected async Task RunRandomCharacterAnimationAsync(CancellationToken token)
        {
            var shouldShow = true;
            var totalAnimationDuration = 0;

            // The candidates are the other items still in the default state. If there are none,
            // the highlight phase is skipped entirely.
            var activeItemIds =
                _progressiveDto.AdditionalItemStates.Where(i => i.Value == _progressiveDto.ItemDefaultStateId)
                    .Select(i => i.Key)
                    .ToList();

            if (activeItemIds.Count == 0)
            {
                return;
            }

            // The winning item is added so it can also be highlighted. The duration is then looked
            // up by the candidate count including it.
            activeItemIds.Add(_progressiveDto.WinItemId);

            var randomChoiceAnimationDuration = _progressiveDto.RandomChoiceAnimationDuration[activeItemIds.Count];
            var changeFrequencyDuration = _progressiveDto.ItemChangeFrequencyDuration;

            while (shouldShow && !token.IsCancellationRequested)
            {
                var id = activeItemIds.RandomElement();
                _popup.RunRandomCharacterAnimation(id);
                try
                {
                    // Cancellation is swallowed here so the loop condition can end the cycle on
                    // the token.
                    await GameTimer.Wait(changeFrequencyDuration, token: token);
                }
                catch (OperationCanceledException)
                {
                }
                totalAnimationDuration += changeFrequencyDuration;
                // For example, with a frequency of 100 and a total of 250, the running totals are
                // 100, 200 and 300, so three highlights play before the loop stops.
                shouldShow = randomChoiceAnimationDuration >= totalAnimationDuration;
            }
        }

        private void CreateLinkedToken()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;

            var linkedCancellationToken = CancellationTokenSource.CreateLinkedTokenSource(token);
            // Subscribing here, right after the popup is created, ties the popup's close event to
            // the token that OnStart uses.
            SubscribeOnClose(linkedCancellationToken);
            _linkedTokenSource = linkedCancellationToken;

            _linkedToken = linkedCancellationToken.Token;
        }

        protected override void OnStop()
        {
            _popup.Close();
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
            // The linked source is created in this controller, so it is disposed here together
            // with the popup.
            _linkedTokenSource?.Dispose();
        }
    }

}
