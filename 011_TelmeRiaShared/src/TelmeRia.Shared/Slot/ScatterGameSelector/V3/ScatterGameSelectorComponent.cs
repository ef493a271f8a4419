/*
 * On each scatter entry of minigame type, this opens the machine's selector popup on the current
 * stage's screen. ButtonSelected sends the chosen index to the server, stores the parsed answer,
 * and lets the popup play its final animation. When ShowPopupV3Async returns, the popup is
 * dropped, a popup-closed event is sent, and StartSelectedGame starts the stored choice. Each
 * branch of StartSelectedGame resumes the state machine. Derived machines supply the popup and may
 * change the configuration, parsing and starting steps.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ScatterGameSelector.Popup;
using TelmeRia.Slot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.ScatterGameSelector;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.ScatterGameSelector.V3
{
    /// <summary>
    /// The scatter game where the player chooses the feature (free spins, re-spins, coins): on a mini-game scatter it shows
    /// the machine's selector popup, sends the choice to the server, and starts what the choice gave once the popup closes.
    /// </summary>
    public abstract class ScatterGameSelectorComponent : SlotComponent
    {
        private readonly IStageHolder _stageHolder;

        private ScatterGameSelectorPopup _popup;
        private GameSelected _gameSelected;

        protected ScatterGameSelectorComponent(IStageHolder stageHolder)
        {
            _stageHolder = stageHolder;
        }

        protected abstract ScatterGameSelectorPopup CreateScatterPopup();

        protected virtual ScatterPopupConfigurationDto GetPopupConfiguration()
        {
            return new ScatterPopupConfigurationDto();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Scatter.ParamedEntered += OnScatterEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Scatter.ParamedEntered -= OnScatterEntered;
            }

            base.Unsubscribe();
        }

        protected virtual async void TryShowPopup(SpinResponse response)
        {
            // Scatters that are not of minigame type return here without resuming the state
            // machine.
            if (!response.IsScatterTypeMinigame())
            {
                return;
            }

            var stage = _stageHolder.CurrentStage;

            // This is reset before every popup, so a choice from an earlier scatter never carries
            // over; it stays empty if no answer arrives.
            _gameSelected = new EmptyGameSelected();
            _popup = CreateScatterPopup();
            _popup.Configure(GetPopupConfiguration());
            _popup.ButtonSelected += OnButtonSelected;

            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();

            try
            {
                await stage.Screen.ShowPopupV3Async(_popup, stage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                // On cancellation, neither the popup-closed event nor a resume is sent; the
                // finally block still detaches the handler and clears _popup.
                return;
            }
            finally
            {
                _popup.ButtonSelected -= OnButtonSelected;
                _popup = null;
            }

            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>();

            StartSelectedGame(_gameSelected, response);
        }

        protected virtual GameSelected ParseResponse(ScatterResponse response, int selectedId)
        {
            // The checks run in order: free spins, then re-spins, then bonus or coins. For
            // example, FreeSpinCount 10 gives FreeSpins with TotalWin 10. FreeSpinCount 0 with
            // ReSpinCount 3 gives Respins with TotalWin 3. When both are 0, the result is Bonus or
            // Coins with the response's TotalWin.
            var gameSelected = new GameSelected(response.ScatterInfos, selectedId);
            var selectedInfo = gameSelected.SelectedInfo;

            if (selectedInfo.FreeSpinCount > 0)
            {
                gameSelected.Type = FeaturedType.FreeSpins;
                gameSelected.TotalWin = selectedInfo.FreeSpinCount;
            }
            else if (selectedInfo.ReSpinCount > 0)
            {
                gameSelected.Type = FeaturedType.Respins;
                gameSelected.TotalWin = selectedInfo.ReSpinCount;
            }
            else
            {
                gameSelected.Type = selectedInfo.Bonus ? FeaturedType.Bonus : FeaturedType.Coins;
                gameSelected.TotalWin = response.TotalWin;
            }

            return gameSelected;
        }

        protected virtual void StartFreeSpins(GameSelected gameSelected, SpinResponse response)
        {
            // For this type TotalWin holds the free spin count, so the cast recovers it; the same
            // count then seeds the current, total and FreeSpins values.
            var freeSpinsCount = (int) gameSelected.TotalWin;
            response.freeSpinModeId = gameSelected.SelectedInfo.Id;
            response.CurrentFreeSpins = freeSpinsCount;
            response.TotalFreeSpins = freeSpinsCount;
            response.FreeSpins.Count = freeSpinsCount;
            response.FreeSpins.IsBegin = true;
            GameStateMachine.Resume();
        }

        protected virtual void StartReSpins(GameSelected gameSelected, SpinResponse response)
        {
            // The base sets nothing on the response for re-spins and only resumes.
            GameStateMachine.Resume();
        }

        private void OnScatterEntered(SpinResponse current, SpinResponse previous)
        {
            TryShowPopup(current);
        }

        private async void OnButtonSelected(int selectedId)
        {
            // The popup is copied before the await because TryShowPopup's finally block may set
            // _popup to null while the request is pending.
            var popup = _popup;
            var response = await MachineEnvironment.DoScatterRequestAsync(selectedId);

            // A null answer closes the popup without parsing, so _gameSelected keeps the empty
            // value it was given when the popup opened.
            if (response == null)
            {
                popup.Close();
                return;
            }

            _gameSelected = ParseResponse(response, selectedId);
            popup.ShowFinalAnimation(_gameSelected);
        }

        private void StartSelectedGame(GameSelected gameSelected, SpinResponse response)
        {
            switch (gameSelected.Type)
            {
                case FeaturedType.FreeSpins:
                    StartFreeSpins(gameSelected, response);
                    break;
                case FeaturedType.Respins:
                    StartReSpins(gameSelected, response);
                    break;
                case FeaturedType.Coins:
                    // Coins report their win before resuming; Bonus and any other type fall to the
                    // default branch and only resume.
                    MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(gameSelected.TotalWin));
                    GameStateMachine.Resume();
                    break;
                default:
                    GameStateMachine.Resume();
                    break;
            }
        }
    }
}
