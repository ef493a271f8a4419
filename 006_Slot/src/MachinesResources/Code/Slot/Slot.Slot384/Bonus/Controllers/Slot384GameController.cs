/*
 * Runs a pick-bonus round loop. Initialization builds a state controller seeded with new or
 * restored bonus data, then a UI controller, and switches the jackpot panel to a custom
 * mega-jackpot layout. OnRun repeats while bonus storage reports a bonus: it sets up the board,
 * restores a board in progress or plays the intro, then loops single picks until the state
 * controller reports game over. Each pick waits for a button click, sends it to the service, and
 * feeds the response into the state controller and data provider before animating reveal, bowls,
 * hamster, multiplier and win. The end step either rebuilds the state controller for a follow-up
 * bonus or pays the win and completes with Won; screen close, cancellation and errors complete
 * with the recorded, Cancelled or Error result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.ExternalBonusGame;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Bonus.DataProviders;
using TelmeRia.Slot.Slot.Slot384.Bonus.Events;
using TelmeRia.Slot.Slot.Slot384.Bonus.GameMechanics;
using TelmeRia.Slot.Slot.Slot384.Bonus.Ui;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Controller;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;
using TelmeRia.Slot.Slot.Slot384.Services;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.ExternalBonus;
using Slots.Common.Helpers;
using Slots.Common.Managers;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    /// <summary>
    /// Registers itself for the screen-closed event in the constructor and unregisters in
    /// OnDispose, so a close from the UI completes the controller at any time.
    /// </summary>
    public class Slot384GameController : ControllerWithResultBase<ExternalBonusGameResult>, IListener<Slot384BonusGameScreenClosedEvent>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot384GameController));

        private readonly Slot384BonusGameDataProvider _dataProvider;
        private readonly IControllerFactory _controllerFactory;
        private readonly ISlot384GameMechanicProcessor _mechanicProcessor;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly Slot384MainConfig _config;
        private readonly ISlot384Service _apiService;
        private readonly IBalanceController _balanceController;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly JackpotConfigSwitcherController _jackpotConfigSwitcher;
        private readonly ISlot384BowlController _bowlController;
        private readonly Slot384TokenProvider _tokenProvider;
        private readonly Slot384BonusStorageDataProvider _bonusStorage;
        private readonly IRawResponseProcessor _rawResponseProcessor;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The result reported on completion. Set to Cancelled after initialization and after each
        /// refresh, then to Won or Error by the finish paths.
        /// </summary>
        private ExternalBonusGameResult _currentResult;
        private Slot384BonusStateController _stateController;
        private Slot384BonusUiController _uiController;
        /// <summary>
        /// Recreated for every pick; cancelling it stops that pick's button glow through the linked
        /// token.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Latest server answer for the current round. It is null before the round's first pick and
        /// again after a follow-up bonus is taken, and the win popup and end-of-round branches test
        /// for that null.
        /// </summary>
        private Slot384PickBonusResponse _lastPickBonusResponse;
        /// <summary>
        /// Start value of the win counter animation; each UpdateWinAsync counts from here and then
        /// stores its end value.
        /// </summary>
        private long _oldAmount;

        /// <summary>
        /// Valid only after OnInitializeAsync has built the UI controller.
        /// </summary>
        public IContentViewWithResult<ExternalBonusGameScreenResult> Screen => _uiController.Scene;

        /// <summary>
        /// True until the first pick of this controller's lifetime finishes, so the full pick
        /// history is pushed to the UI once and only refreshed afterwards.
        /// </summary>
        private bool _startGame = true;

        public Slot384GameController(
            Slot384BonusGameDataProvider dataProvider,
            IControllerFactory controllerFactory,
            ISlot384GameMechanicProcessor mechanicProcessor,
            ISlotSharedDataStorage sharedDataStorage,
            Slot384MainConfig config,
            ISlot384Service apiService,
            IBalanceController balanceController,
            IJackpotPanelController jackpotPanelController,
            JackpotConfigSwitcherController jackpotConfigSwitcher,
            ISlot384BowlController bowlController,
            Slot384TokenProvider tokenProvider,
            Slot384BonusStorageDataProvider bonusStorage,
            IRawResponseProcessor rawResponseProcessor,
            IEventAggregator eventAggregator)
        {
            _dataProvider = dataProvider;
            _controllerFactory = controllerFactory;
            _mechanicProcessor = mechanicProcessor;
            _sharedDataStorage = sharedDataStorage;
            _config = config;
            _apiService = apiService;
            _balanceController = balanceController;
            _jackpotPanelController = jackpotPanelController;
            _jackpotConfigSwitcher = jackpotConfigSwitcher;
            _bowlController = bowlController;
            _tokenProvider = tokenProvider;
            _bonusStorage = bonusStorage;
            _rawResponseProcessor = rawResponseProcessor;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        protected override async Task OnInitializeAsync()
        {
            // The state controller must exist before the UI controller, because OnRun and
            // SetInitialData read board, jackpot and history data from it.
            _stateController = await _controllerFactory.CreateEx<Slot384BonusStateController>().BuildAsync();
            AddController(_stateController);

            try
            {
                // A new bonus seeds fresh data and anything else restores saved progress; in both
                // cases SkipAnimations is passed through.
                if (_dataProvider.IsNewBonusGame())
                    _stateController.NewBonusGameData(SkipAnimations());
                else
                    _stateController.RestoreData(SkipAnimations());
            }
            catch (Exception e)
            {
                FailBonus(e);
            }

            _uiController = await _controllerFactory.CreateEx<Slot384BonusUiController>().WithContext(ViewContext).BuildAsync();
            AddController(_uiController);

            // Adopts the UI controller's context so popups later built WithContext(ViewContext)
            // open inside the bonus scene.
            ViewContext = _uiController.ViewContext;
            // Defaults to Cancelled so that a screen close before the game ends reports Cancelled.
            _currentResult = ExternalBonusGameResult.Cancelled;

            // Must run after the UI controller exists, because it reads the mega jackpot node from
            // the scene.
            await InitMegaAsync();
        }

        protected override void OnStart()
        {
        }

        public void Handle(Slot384BonusGameScreenClosedEvent message)
        {
            // Stops the glow of a pending pick, then completes with whatever result is recorded at
            // that moment.
            _cts?.Cancel();
            Complete(_currentResult);
        }

        protected override async void OnRun()
        {
            await _uiController.PlayBonusGameBackgroundSound(DisposeToken);
            // One iteration plays one bonus from storage. The loop continues only when the end
            // step stores a follow-up bonus; Won, Cancelled and Error all clear storage, which
            // ends it.
            while (_bonusStorage.HasBonus())
            {
                try
                {
                    SetInitialData();
                    // SetInitialData routes its own exceptions to FailBonus, which records Error;
                    // the round stops here in that case.
                    if (_currentResult == ExternalBonusGameResult.Error)
                    {
                        return;
                    }
                    _jackpotPanelController.Update();
                    _uiController.InitProgressNodes();
                    _uiController.ResetPickSelectionScreen();

                    // Restore path, taken when the intro is skipped or picks already exist. It
                    // rebuilds the board and win box from state and plays neither the intro popup
                    // nor the mechanic processor.
                    if (SkipAnimations() || _stateController.PickHistory.Count > 0)
                    {
                        RestoreStaticBoard();
                        RestoreWinBox();

                        await _uiController.ShowBoardAsync("show", DisposeToken);
                        await _uiController.ShowHamsterAsync(_stateController.HamsterPosition, DisposeToken);
                        await AwardMultiplierAsync();
                    }
                    else
                    {
                        await ShowStartPopupAsync();
                        SetWinText();
                        await _uiController.ShowBoardAsync("show", DisposeToken);
                        // Waits the configured intro delay, then lets the mechanic processor act
                        // on the fresh board before the hamster appears.
                        await GameTimer.Wait(_config.PickBonusConfig.IntroDelay, token: DisposeToken);
                        await _mechanicProcessor.ProcessAsync(_stateController, _uiController, DisposeToken);
                        await _uiController.ShowHamsterAsync(_stateController.HamsterPosition, DisposeToken);
                        await AwardMultiplierAsync();
                        // Passing isNewBonusGame resets the win counter baseline to 0 for the
                        // first display.
                        if (_dataProvider.IsNewBonusGame())
                        {
                            await UpdateWinAsync(isNewBonusGame: true);
                        }
                    }

                    await _bowlController.InitBonusProgressAsync(DisposeToken);

                    // Awarded bowls are cleared only for a fresh, non-retriggered bonus, so
                    // retriggers and restores keep their bowl progress.
                    if (!_bonusStorage.IsReTrigger() && !_dataProvider.IsRestoreBonus())
                    {
                        await _bowlController.ResetAwardedBowlsAsync(DisposeToken);
                    }

                    // Cancels the token handed out by the token provider, which the bowl emote
                    // receives.
                    _tokenProvider.Cancel();

                    await ProcessBonusAsync();
                    await ProcessEndBonusAsync();
                }
                catch (OperationCanceledException)
                {
                    CancelBonus();
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    FailBonus(e);
                }
            }
        }

        private void SetWinText()
        {
            // A win at or below the bet shows 0: with a bet of 100, accumulated 100 shows 0 and
            // accumulated 250 shows 250.
            var winAmount = _stateController.AccumulatedWinAmount <= _dataProvider.CurrentBet ? 0 : _stateController.AccumulatedWinAmount;
            _uiController.SetWinText(winAmount);
        }

        private async Task ProcessEndBonusAsync()
        {
            // Shows the pick items and reveals unpicked ones only if a pick response exists for
            // this round.
            await _uiController.PickScreenAsync("show_items", DisposeToken);

            if (_lastPickBonusResponse != null)
            {
                await _uiController.RevealUnpickedAsync(_dataProvider.GetUnpickedArrowDirections(_lastPickBonusResponse.PickBonusUnpickedItems), DisposeToken);
            }

            // Clears the skip flag so SkipAnimations returns false for any following round, which
            // then plays its intro.
            _sharedDataStorage.Set(_config.HamsterManiaIntroAnimationTag, false);

            _tokenProvider.Cancel();

            // Pick bonus data in the last response means a follow-up bonus. It is stored, the
            // state controller is rebuilt from it, and OnRun's loop runs again; otherwise the
            // bonus ends.
            if (_lastPickBonusResponse?.PickBonusData != null)
            {
                _bonusStorage.UpdateBonus(_lastPickBonusResponse.PickBonusData);
                await _uiController.PickScreenAsync("hide_items", DisposeToken);
                await RefreshControllersAsync();
                await _uiController.ShowBoardAsync("hide", DisposeToken);
                // Cleared so the next round starts as if no pick had been made.
                _lastPickBonusResponse = null;
                await _bowlController.ResetAwardedBowlsAsync(DisposeToken);
            }
            else
            {
                await _uiController.PickScreenAsync("default", DisposeToken);
                await _uiController.ShowBoardAsync("hide", DisposeToken);
                await ShowEndPopupAsync();
                await _uiController.StopBonusGameBackgroundSound(DisposeToken);
                // The win is credited before storage is cleared and the controller completes with
                // Won.
                _balanceController.AddCoinsToUserBalance(_stateController.WinAmount);
                _bonusStorage.ClearBonus();
                await _bowlController.ResetAwardedBowlsAsync(DisposeToken);
                await _jackpotConfigSwitcher.SwitchToDefaultAsync(DisposeToken);
                FinishBonus();
            }
        }

        private async Task RefreshControllersAsync()
        {
            try
            {
                // Replaces the state controller with one built from the updated storage, seeded
                // the same way as in OnInitializeAsync.
                RemoveController(_stateController, true);
                _stateController = await _controllerFactory.CreateEx<Slot384BonusStateController>().BuildAsync();
                AddController(_stateController);
                if (_dataProvider.IsNewBonusGame())
                    _stateController.NewBonusGameData(SkipAnimations());
                else
                    _stateController.RestoreData(SkipAnimations());
                // Resets the result so a close during the next round reports Cancelled.
                _currentResult = ExternalBonusGameResult.Cancelled;
            }
            catch (Exception e)
            {
                FailBonus(e);
            }
        }

        private void FinishBonus()
        {
            // Stops any pending pick glow before completing with Won.
            _cts?.Cancel();
            FinishBonusWithResult(ExternalBonusGameResult.Won);
        }

        private void RestoreStaticBoard()
        {
            _uiController.RestoreStaticBoard(_stateController.BoardItems);
        }

        private async Task ProcessBonusAsync()
        {
            // Ends when UpdateStateController sees a finished selection and calls GameOver.
            while (!_stateController.IsGameOver)
            {
                await ProcessSinglePickAsync();
            }
        }

        private async Task ProcessSinglePickAsync()
        {
            try
            {
                await _uiController.PickScreenAsync("show_items", DisposeToken);
                if (_startGame)
                {
                    await _uiController.SetPickHistoryAsync(_dataProvider.GetPickHistoryData(_stateController.PickHistory), DisposeToken);
                }

                _uiController.RefreshPickHistory(_dataProvider.GetPickHistoryData(_stateController.PickHistory));

                _bowlController.EmoteAsync(_tokenProvider.Token());

                // The previous source is disposed before a new one replaces it, one per pick.
                _cts?.Dispose();
                _cts = new CancellationTokenSource();

                // The glow stops if either the controller is disposed or the screen-close handler
                // cancels _cts.
                var linkedTokenSourceSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken, _cts.Token);
                _uiController.StartGlowAnimationOnButtonsAsync(linkedTokenSourceSource.Token);
                int pickId;
                try
                {
                    pickId = await WaitForPickAsync();
                }
                finally
                {
                    // Stops the glow as soon as a pick arrives or the wait throws.
                    linkedTokenSourceSource.Cancel();
                    linkedTokenSourceSource.Dispose();
                }

                _lastPickBonusResponse = await _apiService.PlayBonusAsync(pickId);
                // State updates come before the reveal animations, which read the new hamster
                // position, board and history.
                _stateController.UpdatePickHistory(pickId, _lastPickBonusResponse);
                UpdateStateController(_lastPickBonusResponse);
                UpdateSpinResponseData(_lastPickBonusResponse);

                await _uiController.RevealPickAsync(pickId, _dataProvider.GetArrowDirection(_lastPickBonusResponse), DisposeToken);

                // Parses the response colour case-insensitively; a name outside Slot384BowlColor
                // throws, and OnRun's catch turns that into FailBonus.
                var color = (Slot384BowlColor)Enum.Parse(typeof(Slot384BowlColor), _lastPickBonusResponse.PickBonusSelection.PickItem.AdditionalInfo.Color.ToLowerInvariant(), true);

                // The particle flight plays only for a colour not yet awarded; otherwise a fixed
                // delay keeps the pacing similar.
                if (!_bowlController.ColorAwarded(color))
                {
                    await _uiController.ShowFlyAsync(pickId, _lastPickBonusResponse.PickBonusSelection.PickItem.AdditionalInfo.Color, _config.PickBonusConfig.ParticleFlyDuration, DisposeToken);
                }
                else
                {
                    await GameTimer.Wait(_config.PickBonusConfig.NoFlyDelay, token: DisposeToken);
                }

                await _bowlController.UpdateBonusProgressionAsync(_lastPickBonusResponse.MilestonesUpdate, DisposeToken);
                // On the final pick the bowl controller also awards from the picked item's info.
                if (_stateController.IsGameOver)
                {
                    await _bowlController.AwardOnLastPickAsync(_lastPickBonusResponse.PickBonusSelection.PickItem.AdditionalInfo, DisposeToken);
                }

                
                await _uiController.PickScreenAsync("default_items", DisposeToken);

                _jackpotPanelController.Update();

                // A final pick without the social jackpot only fades the hamster. Otherwise it
                // moves, applies multiplier and prize, and feeds the mega meter unless the jackpot
                // was won.
                if (_stateController.IsGameOver && !WonSocialJackpot())
                {
                    await _uiController.FadeHamsterAsync(_dataProvider.GetArrowDirection(_lastPickBonusResponse), DisposeToken);
                }
                else
                {
                    await _uiController.MoveHamsterAsync(_stateController.HamsterPosition, _dataProvider.GetArrowDirection(_lastPickBonusResponse), DisposeToken);
                    await AwardMultiplierAsync();
                    await ShowMegaWinPopup();
                    await AwardPrizeAsync();
                    if (!WonSocialJackpot())
                    {
                        // The meter index is the pick count minus one; the third pick fills index
                        // 2.
                        await _uiController.FlyToMegaMeeterAsync(_stateController.HamsterPosition, _stateController.PickHistory.Count - 1, _config.PickBonusConfig.ParticleFlyDuration, DisposeToken);
                        await _uiController.UpdateMegaMeeterAsync(_stateController.PickHistory.Count - 1, DisposeToken);
                    }
                }

                
                // The blue mechanic can run only while fewer than 9 picks have been made, i.e.
                // after picks 1 through 8.
                if (_stateController.PickHistory.Count < 9)
                {
                    await ProcessBlueMechanic();
                }

                // Runs after every pick, but switches only on the exact threshold count.
                await ChangeBoardToMega(_stateController.PickHistory.Count);
            }
            finally
            {
                // Always cancels the emote token and clears the first-pick flag, even when the
                // pick throws.
                _tokenProvider.Cancel();
                _startGame = false;
            }
        }

        private bool WonSocialJackpot()
        {
            // True only for a "jackpot" reward whose amount, cast to int, is 4. This is the same
            // value InitMegaAsync maps NamedJackpot.Mega to.
            return _lastPickBonusResponse != null && 
                   _lastPickBonusResponse.PickBonusSelection?.Reward?.Type == "jackpot" &&
                   (int)_lastPickBonusResponse.PickBonusSelection.Reward.Value.Amount == 4;
        }

        private async Task ShowMegaWinPopup()
        {
            if (WonSocialJackpot())
            {
                // The popup shows the response's win amount, and the pick waits until it
                // completes.
                var controller = await _controllerFactory.CreateEx<Slot384MegaWinPopupController, long>(_lastPickBonusResponse.WinInfo.WinAmount).WithContext(ViewContext).BuildAsync();
                AddController(controller);
                await controller.Result;
                RemoveController(controller, true);
            }
        }

        private Task ChangeBoardToMega(int pickHistoryCount)
        {
            // With a threshold of 5, the board changes right after the fifth pick unless that pick
            // ended the game.
            if (!_stateController.IsGameOver && pickHistoryCount == _config.PickBonusConfig.MegaWinBoardThreshold)
            {
                return _uiController.ChangeBoardToMegaAsync(DisposeToken);
            }
            return Task.CompletedTask;
        }

        private async Task ProcessBlueMechanic()
        {
            // Requires the blue mechanic on this board, a game still running, and no social
            // jackpot on this pick.
            if (_stateController.GameMechanics.Contains(Slot384BowlColor.Blue) && !_stateController.IsGameOver && !WonSocialJackpot())
            {
                await _mechanicProcessor.ProcessColorAsync(Slot384BowlColor.Blue, _stateController, _uiController, DisposeToken);
            }
        }

        private async Task AwardPrizeAsync()
        {
            // After the final pick, only a social jackpot still awards here.
            if (_stateController.IsGameOver && !WonSocialJackpot())
            {
                return;
            }

            // Multiplier cells are handled by AwardMultiplierAsync, so they show no win popup.
            if (_stateController.BoardItems[_stateController.HamsterPosition].Type != "multiplier")
            {
                await UpdateWinAsync();
            }
        }

        private async Task UpdateWinAsync(bool isNewBonusGame = false)
        {
            // A bonus whose accumulated win already exceeds the bet counts as a retrigger.
            var isReTrigger = _stateController.AccumulatedWinAmount > _dataProvider.CurrentBet;
            // With no pick response yet (intro path), the popup uses the plain "win_value"
            // animation and the state's win amount.
            var winPopupAnimType = _lastPickBonusResponse == null ? "win_value" : _dataProvider.GetWinPopupAnimType(_lastPickBonusResponse.PickBonusSelection.Reward);
            var winPopupValue = _lastPickBonusResponse == null ? _stateController.WinAmount : _lastPickBonusResponse.WinInfo.WinAmount;
            
            // A social jackpot win is shown by the mega popup instead.
            if (!WonSocialJackpot())
            {
                await _uiController.ShowWinPopupAsync(winPopupValue, winPopupAnimType, DisposeToken);
            }

            _oldAmount = isNewBonusGame ? 0 : _oldAmount;
            var winDisplayValue = _stateController.WinAmount;

            // For a retriggered new bonus with accumulated 500 and win 200, the counter runs from
            // 500 to 700. Otherwise it runs from the last shown value to WinAmount.
            if (isReTrigger & isNewBonusGame)
            {
                _oldAmount = _stateController.AccumulatedWinAmount;
                winDisplayValue = _stateController.AccumulatedWinAmount + _stateController.WinAmount;
            }
            await _uiController.ShowIncreaseWinAsync(_oldAmount, winDisplayValue, DisposeToken);
            _oldAmount = winDisplayValue;
        }

        private async Task AwardMultiplierAsync()
        {
            // Landing on a multiplier cell attaches it to the hamster. Landing elsewhere removes
            // an active one, so at most one is shown.
            if (_stateController.BoardItems[_stateController.HamsterPosition].Type == "multiplier")
            {
                await _uiController.AddMultiplierToHamsterAsync(_stateController.BoardItems[_stateController.HamsterPosition].Value, DisposeToken);
                _stateController.HasMultiplierActive = true;
            }
            else if (_stateController.HasMultiplierActive)
            {
                await _uiController.RemoveMultiplierFromHamsterAsync(DisposeToken);
                _stateController.HasMultiplierActive = false;
            }
        }

        private void UpdateSpinResponseData(Slot384PickBonusResponse response)
        {
            _dataProvider.UpdateSpinResponseData(response);
            // The raw response processor runs only when a SKU reward is present, using the
            // response's next route.
            if (response.NextSkuReward != null || response.FinishedSkuReward != null)
            {
                _rawResponseProcessor.ProcessResponse(response.Route.Next, response);
            }
        }

        private void RestoreWinBox()
        {
            _uiController.SetWinText(_stateController.WinAmount);
        }

        private void UpdateStateController(Slot384PickBonusResponse response)
        {
            _stateController.UpdateWinAmount(response.AccumulatedWin.Value);
            _stateController.UpdateCharacterPosition(response.PickBonusSelection.CurrentPosition);
            _stateController.UpdateLightShowPositions(response);
            // A finished selection marks game over, which ends ProcessBonusAsync's loop.
            if (response.PickBonusSelection.Finished)
            {
                _stateController.GameOver();
            }
        }

        private Task<int> WaitForPickAsync()
        {
            // Resolves with the id of the next clicked button, or is cancelled when the controller
            // is disposed.
            return TaskHelpers.WithCancellation(TaskHelpers.FromEvent<int>(e => _uiController.ButtonClicked += e, e => _uiController.ButtonClicked -= e, DisposeToken), DisposeToken);
        }

        private bool SkipAnimations()
        {
            // A missing tag counts as false, so animations play by default.
            return _sharedDataStorage.ContainsTag(_config.HamsterManiaIntroAnimationTag) &&
                   _sharedDataStorage.Get<bool>(_config.HamsterManiaIntroAnimationTag);
        }

        private async Task ShowStartPopupAsync()
        {
            // Only a new bonus gets the start popup; a continued one goes straight to the board.
            if (!_dataProvider.IsNewBonusGame())
            {
                return;
            }

            await ShowPopup(true);
        }

        private Task ShowEndPopupAsync()
        {
            return ShowPopup(false);
        }

        private void SetInitialData()
        {
            try
            {
                _uiController.ResetMegaMeeter();
                _uiController.SetWinText(0);
                _uiController.SetJackpotValues(_stateController.JackpotValues);
                _uiController.SetPrizes(_stateController.BoardItems);
                // The win counter baseline starts from the restored win amount.
                _oldAmount = _stateController.WinAmount;
                _uiController.SetInitialJackpotPrizesOnBoard(_config.PickBonusConfig.StaticJackpotPositions);
                // With an empty history this passes -1.
                _uiController.RestoreMegaMeeter(_stateController.PickHistory.Count - 1);
            }
            catch (Exception e)
            {
                FailBonus(e);
            }
        }

        private void CancelBonus()
        {
            FinishBonusWithResult(ExternalBonusGameResult.Cancelled);
        }

        private void FinishBonusWithResult(ExternalBonusGameResult result)
        {
            _currentResult = result;
            _bonusStorage.ClearBonus();
            // Null-conditional because a failure can arrive before the UI controller exists.
            _uiController?.Scene.Close();
            Complete(_currentResult);
        }

        private async Task ShowPopup(bool start)
        {
            // The same popup controller shows the start popup for true and the end popup for
            // false, and the caller waits for it to finish.
            var controller = await _controllerFactory.CreateEx<Slot384BonusPopupController, bool>(start).WithContext(ViewContext).BuildAsync();
            AddController(controller);
            await controller.Result;
            RemoveController(controller, true);
        }

        private Task InitMegaAsync()
        {
            var megaJackpotNode = _uiController.Scene.GetMegaJackpotUiControl();

            // A single "Custom" panel layout whose elements follow the "jackpot_{0}" pattern under
            // "jackpot_panel".
            var panelConfig = new Dictionary<string, JackpotPanelStructureSubConfig>
            {
                { "Custom", new JackpotPanelStructureSubConfig { RootJackpotPanel = "jackpot_panel", JackpotElementPattern = "jackpot_{0}" } },
            };

            // Mega maps to 4 in both directions, matching the amount WonSocialJackpot tests.
            var mapping = new Dictionary<NamedJackpot, int>()
            {
                { NamedJackpot.Mega, 4 }
            };

            var reverseMapping = new Dictionary<NamedJackpot, int>()
            {
                { NamedJackpot.Mega, 4 }
            };

            return _jackpotConfigSwitcher.SwitchAsync(new List<string>
            {
                "Custom"
            }, panelConfig, mapping, reverseMapping, DisposeToken, megaJackpotNode);
        }

        private void FailBonus(Exception exception)
        {
            // Records Error, clears storage so OnRun's loop ends, fails the controller, then
            // broadcasts the finished event.
            _currentResult = ExternalBonusGameResult.Error;
            _bonusStorage.ClearBonus();
            Fail(exception);
            _eventAggregator.SendMessage<Slot384BonusGameFinishedEvent>();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Child controllers are removed first, then the pick source is disposed and the
            // listener unregistered.
            RemoveController(_uiController, true);
            RemoveController(_stateController, true);
            _cts?.Dispose();
            _eventAggregator?.RemoveListener(this);
        }
    }
}
