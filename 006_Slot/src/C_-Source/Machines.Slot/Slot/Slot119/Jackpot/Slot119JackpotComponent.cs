/*
 * Keeps the three progressive jackpot counters in step with server spin data and plays the
 * sequence when a jackpot is won. ParseProgressiveStates copies each response's progressive states
 * into the jackpot items. UpdateJackpots turns those into a start value (PrevValue) and an end
 * value (CurValue), and StartJackpotsAnimations counts the displayed text between them through the
 * one shared _actionActivator. Game start, bet changes and free-spin start and end each re-run
 * parts of this chain. Run executes after a spin stops. On a jackpot win it holds the awaiter
 * while icons animate and the popup shows, then restores the counters and sends a Win message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Audio;
using Monosyne.Scene.V3.Iso;
using Monosyne.Scene.V3.View;
using Monosyne.Utils;
using ReelsEngine.Components;
using ReelsEngine.Data;
using ReelsEngine.Utils;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Screen;
using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot119.Jackpot
{
    internal class Slot119JackpotComponent : Slot119BaseJackpotComponent,
        IRunnerComponent, IListener<BetChanged>, IListener<Start>, IListener<End>
    {
        private SlotPopupController _slotPopupController;

        /// <summary>
        /// Virtual so a derived class can load a different popup scene.
        /// </summary>
        protected virtual string PopupPath
        {
            get { return "slot/popups/doubloon_jackpot/scene.object"; }
        }

        protected override void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            base.OnGameStart(current, previous);
            // Parsed with isInit true, so a restored state that carries checkpoints does not count
            // as a fresh win.
            ParseProgressiveStates(current, true);
            UpdateJackpots(false);
            if (current.FreeSpins.Count > 0)
                OnFreeSpinsStart();
            StartJackpotsAnimations(false);
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        public void Handle(BetChanged message)
        {
            // Acts only when the total bet really changes. The counters jump straight to their new
            // values without counting, and the new bet is stored afterwards.
            if (_lastTotalBet != message.TotalBet)
            {
                UpdateJackpots(false);
                StartJackpotsAnimations(true);
                _lastTotalBet = message.TotalBet;
            }
        }

        public void Handle(Start e)
        {
            // Freezes the counters at their current values for free spins. The counting then runs
            // from a value to itself.
            OnFreeSpinsStart();
            StartJackpotsAnimations();
        }

        public void Handle(End e)
        {
            UpdateJackpots(false);
            StartJackpotsAnimations();
        }

        private void ShowDarkness(bool visible)
        {
            if (_jackpotDarkness != null)
            {
                _jackpotDarkness.PostStateMachineEvent(visible ? "fs" : "empty");
            }
        }

        /// <summary>
        /// Copies progressive states into the items. Ids 1 to 3 map to items 0 to 2, and any other
        /// id is ignored. If ProgressiveStates is null or is not a List of ProgressiveState,
        /// nothing is parsed.
        /// </summary>
        private void ParseProgressiveStates(SpinResponse spinResult, bool isInit = false)
        {
            if (spinResult == null) return;
            var responseProgressiveStates = spinResult.ProgressiveStates as List<ProgressiveState>;
            if (responseProgressiveStates == null) return;
            for (var i = 0; i < responseProgressiveStates.Count; i++)
            {
                var progState = responseProgressiveStates[i];
                var jackpotIndex = progState.id - 1;
                if (jackpotIndex < 0 || jackpotIndex >= 3) continue;
                var item = _jackpotItems[jackpotIndex];
                // IsAfterWin keeps the win flag from the previous parse. UpdateJackpots uses it to
                // skip spin counting right after a win.
                item.IsAfterWin = item.IsWin;
                item.IsWin = false;
                item.PrizePool = progState.coinsPrizePool;
                // Having checkpoints is what marks a win. Multiplier and WinAmount change only in
                // this branch, so an item without checkpoints keeps its last multiplier.
                if (progState.checkpoints != null)
                {
                    item.IsWin = !isInit;
                    var additionalValue = 0.0;
                    var multiplier = 1.0;
                    var checkpoints = progState.checkpoints;
                    // If a win type appears more than once, its last value is the one used. Any
                    // other win type is ignored.
                    for (var j = 0; j < progState.checkpoints.Count; j++)
                    {
                        switch (progState.checkpoints[j].winType)
                        {
                            case "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE":
                                multiplier = checkpoints[j].ValueAsDouble();
                                break;
                            case "COLLECT_COINS_PRIZE_POOL":
                                additionalValue = checkpoints[j].ValueAsDouble();
                                break;
                        }
                    }
                    item.Multiplier = multiplier;
                    // Prize is total bet × multiplier + pool value, rounded. For example, a bet of
                    // 500, a multiplier of 20 and a pool value of 1,250 give 11,250.
                    item.WinAmount = (long)Math.Round(SpinResponseExtensions.GetTotalBet(spinResult) * multiplier + additionalValue);
                    item.IconsAmount = 0;
                    // Counts cells with icon id 29 across all view reels. This count later chooses
                    // the popup page and the icon animation.
                    foreach (List<int> reels in spinResult.ViewReels)
                    {
                        foreach (int icon in reels)
                        {
                            if (icon == 29) item.IconsAmount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// onSpin is true only after a spin stops. At other times the values are recalculated from
        /// scratch.
        /// </summary>
        private void UpdateJackpots(bool onSpin)
        {
            for (var i = 0; i < 3; ++i)
            {
                var jackpotItem = _jackpotItems[i];

                var totalFeatureValue = MachineEnvironment.BetManager.TotalFeatureValue;
                var multiplier = jackpotItem.Multiplier;
                // The target is the prize pool plus the bet feature value × the multiplier. The
                // pool part is 0 for an item that has been won, except during a spin refresh.
                var targetValue = (!onSpin && jackpotItem.IsWin ? 0 : jackpotItem.PrizePool) + totalFeatureValue * multiplier;
                jackpotItem.CurValue = targetValue;

                // On a spin, a rise under 100 is not counted. A rise larger than CountingDelta
                // counts only its last CountingDelta. Any rise in between keeps the old PrevValue
                // and counts all of it.
                if (onSpin && !jackpotItem.IsAfterWin)
                {
                    var delta = jackpotItem.CurValue - jackpotItem.PrevValue;
                    if (delta < 100)
                        jackpotItem.PrevValue = jackpotItem.CurValue;
                    else if (delta > CountingDelta)
                        jackpotItem.PrevValue = jackpotItem.CurValue - CountingDelta;
                }
                else
                {
                    // Otherwise counting starts below the target by CountingDelta, or by half the
                    // target if the target is not above CountingDelta. For example, a target of 80
                    // that is under CountingDelta counts up from 40.
                    var delta = jackpotItem.CurValue > CountingDelta ? CountingDelta : jackpotItem.CurValue / 2;
                    jackpotItem.PrevValue = jackpotItem.CurValue - delta;
                }
            }
        }

        private void OnFreeSpinsStart()
        {
            for (var i = 0; i < 3; ++i)
            {
                var jackpotItem = _jackpotItems[i];
                jackpotItem.PrevValue = jackpotItem.CurValue;
            }
        }

        /// <summary>
        /// doNotCount sets the text at once and leaves that item with no counting animation.
        /// Otherwise each item counts from PrevValue to CurValue over 30,000 ms, and all three run
        /// in parallel.
        /// </summary>
        private void StartJackpotsAnimations(bool doNotCount = false)
        {
            List<AbstractIntervalAction> actions = null;
            for (var i = 0; i < 3; ++i)
            {
                // A per-iteration copy is needed because every lambda of a for loop shares the
                // same loop variable.
                var closureI = i;
                Action<double> subscriptor = (x) =>
                {
                    // Writing PrevValue on every tick means a later restart continues from the
                    // value that is shown.
                    _jackpotItems[closureI].PrevValue = x;
                    _jackpotItems[closureI].TextComponent.TextRenderer.Text = Math.Round(x).ToCommaSeparatedString();
                };

                if (doNotCount)
                {
                    subscriptor(_jackpotItems[i].CurValue);
                    _jackpotItems[i].CountingAnimation = null;
                }
                else
                {
                    var countingAction = new InterpolateIntervalAction<double>()
                        .WithParameters(30 * 1000, _jackpotItems[i].PrevValue, _jackpotItems[i].CurValue, MathHelper.LinearInterpolation);
                    countingAction.ValueChange += subscriptor;
                    _jackpotItems[i].CountingAnimation = countingAction;
                    if (actions == null)
                        actions = new List<AbstractIntervalAction>();
                    actions.Add(countingAction);
                }
            }
            // Any counting already running is stopped first. This happens even when nothing new
            // starts, so an old count cannot overwrite direct text.
            _actionActivator.Stop();
            if (actions != null)
            {
                _actionActivator.Action = new ParallelInterval(actions);
                _actionActivator.Start();
            }
        }

        /// <summary>
        /// Builds the popup from PopupPath, picks its text page from the icon count, sets the win
        /// amount and waits until the popup has been shown.
        /// </summary>
        private async Task ShowPopup(long winAmount, int doubloonCount)
        {
            var jackpotPopup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot119JackpotPopup>(PopupPath);
            jackpotPopup.SetPage(doubloonCount);
            jackpotPopup.SetWin(winAmount);
            await _slotPopupController.ShowAsyncV3(jackpotPopup);
        }

        /// <summary>
        /// Collects the stopped entities in cells holding icon id 28 or 29. Cells with no stopped
        /// entity are skipped.
        /// </summary>
        private List<Entity> GetJackpotEntities(List<List<int>> viewReels)
        { 
            var jackpotEntities = new List<Entity>();
            
            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    if (viewReels[reel][line] == 28 || viewReels[reel][line] == 29)
                    {
                        var stopedEntity = _reelEngine.GetStopedEntity(reel, line);
                        if (stopedEntity != null)
                        {
                            jackpotEntities.Add(stopedEntity);
                        }
                    }
                }
            }

            return jackpotEntities;
        }

        /// <summary>
        /// async void because the runner is signalled through the awaiter, not a returned task. No
        /// jackpot handling runs while free spins are pending.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            var spinResponse = GameStateMachine.Stop.CurrentResponse;
            if (spinResponse.FreeSpins.Count > 0)
            {
                return;
            }

            ParseProgressiveStates(spinResponse);
            // After a spin, values are recalculated with onSpin set to true. Counters then count
            // up even when nothing was won.
            UpdateJackpots(true);
            StartJackpotsAnimations();
            // Only the first won item is played, even if more than one item is marked as won.
            var winItem = _jackpotItems.FirstOrDefault(x => x.IsWin);
            if (winItem == null || spinResponse == null)
            {
                return;
            }

            // Holds the runner until the matching Release below, so the game waits for the whole
            // jackpot sequence.
            awaiter.AddRef();

            MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();

            var animationEntitiesReelsData = _responseHolder.SubViewReels[0];
            var winEntities = GetJackpotEntities(animationEntitiesReelsData);

            string animName = string.Empty;
            // Three or more counted icons give "grand", two give "major" and one gives "minor".
            // With none, the name stays empty.
            if (winItem.IconsAmount >= 3)
            {
                animName = "grand";
            } else if (winItem.IconsAmount >= 2)
            {
                animName = "major";
            } else if (winItem.IconsAmount >= 1)
            {
                animName = "minor";
            }

            winEntities.ForEach(entity => _reelEngine.StartAnimation(entity, animName));
            
            winItem.WinAnimations.ForEach(x => x.PostStateMachineEvent("default"));
            winItem.WinAnimations.ForEach(x => x.PostStateMachineEvent("show"));

            PlayWinSound();
            ShowDarkness(true);

            // Resets the counting duration so the won counter finishes WinningJackpotCountingTime
            // after the current moment.
            if (winItem.CountingAnimation != null)
                winItem.CountingAnimation.DurationInMilliseconds = (int)winItem.CountingAnimation.ElapsedTime + WinningJackpotCountingTime;

            // Waits for whichever is longer, the counting or the icon animation, plus 500 ms. For
            // example, 3,000 and 2,000 give a 3,500 ms wait.
            var iconAnimationTime = Math.Max(WinningJackpotCountingTime, GetIconAnimationDuration(animName)) + 500;
            // Cancellations are swallowed so the cleanup below still runs and the awaiter is
            // always released.
            try
            {
                await GameTimer.Wait(iconAnimationTime, null, MachineEnvironment.CancellationTokenSource.Token);
                await ShowPopup(winItem.WinAmount, winItem.IconsAmount);
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            
            winEntities.ForEach(entity => _reelEngine.StopAnimation(entity, "anim"));
            
            winItem.WinAnimations.ForEach(x => x.PostStateMachineEvent("default"));
            // PopupIsClosed is sent only when the spin is not a scatter.
            if (!spinResponse.IsScatter)
            {
                MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>();
            }

            awaiter.Release();
            ShowDarkness(false);
            // Recalculated with onSpin false, so the won item counts up again from a reset pool.
            UpdateJackpots(false);
            StartJackpotsAnimations();

            // The reported win is the jackpot amount plus the spin's own win.
            MachineEnvironment.EventAggregator.SendMessage(new Win(winItem.WinAmount + spinResponse.WinAmount, 0));
        }
    }
}
