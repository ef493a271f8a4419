/*
 * Plays the win sequence for a batch of frame rewards at one frame level, in two phases. First
 * every rewarded frame is placed and animated at once, coin amounts are summed into the footer and
 * the character celebrates. Then non-coin rewards are replayed one at a time in grid order, and
 * each ends in a jackpot popup and a footer increment. Level 3 also turns on social jackpot
 * anticipation for the duration. Each phase catches and logs its own exceptions, so a failure or
 * cancellation in one still lets the next phase and the anticipation shutdown run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using Slots.Common.Helpers;
using XLog;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Handler.Level
{
    public class Slot369FrameHighLevelHandler: ISlot369FrameLevelHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Slot369FrameHighLevelHandler");
        
        /// <summary>
        /// The frame level this handler serves; it gates anticipation and selects the coin win
        /// sound.
        /// </summary>
        private readonly int _level;
        /// <summary>
        /// Source of the per-position win frame controls, shared by both phases so that the jackpot
        /// phase reuses the controls the coin phase placed.
        /// </summary>
        private readonly Slot369WinFrameControlProcessor _frameControlProcessor;
        private readonly IJackpotPanelDataProvider _panelDataProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly Slot369FramesConfig _frameConfig;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly IFooterWinAmountCalculatorController _winAmountCalculatorController;
        private readonly IResponseProvider<Slot369MaasSpinModel> _modelProvider;
        private readonly ISocialJackpotItemAnticipationController _anticipationController;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly Slot369WinFramesSoundPlayer _soundPlayer;
        private readonly Slot369CharcaterController _characterController;

        public Slot369FrameHighLevelHandler(
            int level, 
            Slot369WinFrameControlProcessor frameControlProcessor,
            IJackpotPanelDataProvider panelDataProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            Slot369FramesConfig frameConfig,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupController jackpotPopupController,
            IFooterWinAmountCalculatorController winAmountCalculatorController,
            IResponseProvider<Slot369MaasSpinModel> modelProvider,
            ISocialJackpotItemAnticipationController anticipationController,
            ISocialJackpotItemController socialJackpotController,
            Slot369WinFramesSoundPlayer soundPlayer,
            Slot369CharcaterController characterController
        ) {
            _level = level;
            _frameControlProcessor = frameControlProcessor;
            _panelDataProvider = panelDataProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _frameConfig = frameConfig;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupController = jackpotPopupController;
            _winAmountCalculatorController = winAmountCalculatorController;
            _modelProvider = modelProvider;
            _anticipationController = anticipationController;
            _socialJackpotController = socialJackpotController;
            _soundPlayer = soundPlayer;
            _characterController = characterController;
        }

        public int Level()
        {
            return _level;
        }

        /// <summary>
        /// Order matters: the coin reveal and its footer update finish before any jackpot popup
        /// starts, and anticipation is disabled only after both phases return.
        /// </summary>
        public async Task HandleAsync(List<Slot369FrameWinRewardDto> rewards, CancellationToken token) {
            StartAnticipation(rewards);
            await HandleCoinFramesAsync(rewards, token);
            await HandleJackpotFramesAsync(rewards, token);
            StopAnticipation();
        }

        private void StartAnticipation(List<Slot369FrameWinRewardDto> rewards) {
            // Anticipation runs only for level 3 and only when there is at least one reward, while
            // StopAnticipation is called in every case.
            if (Level() == 3 && rewards.Count > 0) {
                _anticipationController.Enable();
            }
        }

        private void StopAnticipation() {
            _anticipationController.Disable();
        }
        
        private async Task HandleCoinFramesAsync(List<Slot369FrameWinRewardDto> rewards, CancellationToken token) {
            try {
                // Collects every animation of this phase so that they play concurrently and are
                // awaited together.
                var winSecondRevealPromises = new List<Task>();
                long winAmount = 0;
                foreach (var reward in rewards) {
                    // Controls are obtained one at a time even though their animations later run
                    // in parallel, and jackpot frames are placed and animated here as well, not
                    // just coin frames.
                    var control = await _frameControlProcessor.GetOrPlaceWinControlAsync(
                        reward.position,
                        reward.level,
                        token
                    );
                    _frameControlProcessor.ReplaceWinFrameToAnim(reward.position);

                    // Type strings are compared by value, so any reward whose type equals "coin"
                    // counts toward the total.
                    if (reward.type == Slot369FrameWinType.COINS) {
                        control.SetWinAmount(reward.winAmount);
                        winAmount += reward.winAmount;
                        winSecondRevealPromises.Add(control.WinAsync(reward.type, token));
                    } else {
                        // Non-coin frames only get their second reveal animation here; their
                        // payout comes in the jackpot phase.
                        winSecondRevealPromises.Add(control.AnimSecondAsync(token));
                    }
                }

                // The coin sound and the character celebration happen only when at least one coin
                // was won, e.g. coins of 50 and 30 plus a mini give a winAmount of 80, three frame
                // animations and one character animation.
                if(winAmount > 0) {
                    _soundPlayer.PlayWinCoinSound(Level());
                    winSecondRevealPromises.Add(_characterController.WinAsync(token));
                }
                await Task.WhenAll(winSecondRevealPromises).WithCancellation(token);
                // Frames switch back to static only after every animation of the phase has
                // finished.
                foreach (var reward in rewards) {
                    _frameControlProcessor.ReplaceWinFrameToStatic(reward.position);
                }
                // The summed coin total is added to the footer once, after the frames settle, and
                // this call is made even when the total is 0.
                await _winAmountCalculatorController.AddAmountAsync(winAmount, 1000, token);
            }
            catch (Exception e) {
                Log.Error(e.Message);
            }
        }
        
        private async Task HandleJackpotFramesAsync(List<Slot369FrameWinRewardDto> inputRewards, CancellationToken token) {
            try {
                List<Slot369FrameWinRewardDto> rewards = new List<Slot369FrameWinRewardDto>();
                // Keeps only non-coin rewards, since coin payouts were already credited in the
                // first phase.
                foreach (var reward in inputRewards) {
                    if (reward.type == Slot369FrameWinType.COINS) {
                        continue;
                    }
                    rewards.Add(reward);
                }
                
                // Orders by row Y ascending, then by X descending within a row, e.g. (0,1), (2,1),
                // (1,0) becomes (1,0), (2,1), (0,1).
                rewards.Sort((a, b) => a.positionParsed.Y != b.positionParsed.Y
                    ? a.positionParsed.Y.CompareTo(b.positionParsed.Y)
                    : b.positionParsed.X.CompareTo(a.positionParsed.X));
                // Each jackpot plays to completion, popup and footer included, before the next
                // frame starts.
                foreach (var reward in rewards) {
                    var control = await _frameControlProcessor.GetOrPlaceWinControlAsync(
                        reward.position,
                        reward.level,
                        token
                    );
                    _frameControlProcessor.ReplaceWinFrameToAnim(reward.position);
                    // The character and the frame play their win animations together, and the
                    // frame returns to static before any popup appears.
                    await Task.WhenAll(_characterController.WinAsync(token), control.WinAsync(reward.type, token));
                    _frameControlProcessor.ReplaceWinFrameToStatic(reward.position);
                    // MEGA goes through the social jackpot path; every other non-coin type is paid
                    // from the regular jackpot panels.
                    if (reward.type == Slot369FrameWinType.MEGA) {
                        await HandleAsSocialJackpot(reward, token);
                        continue;
                    }
                    
                    await HandleAsJackpot(reward, token);
                }
            }
            catch (Exception e) {
                Log.Error(e.Message);
            }
        }
        
        private async Task HandleAsJackpot(Slot369FrameWinRewardDto winReward, CancellationToken token) {
            // The config maps the reward type to an integer panel id, which GetJackpotValue turns
            // back into a panel amount.
            var panelType = _frameConfig.jackpotTypeToRewardMapping[winReward.type];
            
            var multiplier = 1;
            // Only MINI_X2 doubles the panel value, e.g. a panel amount of 500 gives a prize of
            // 1000 and a popup multiplier of 2.
            if (winReward.type == Slot369FrameWinType.MINI_X2) {
                multiplier = 2;
            }
            
            var prize = GetJackpotValue(panelType) * multiplier;
            
            // The popup data is queued before ShowPopupAsync is awaited, and the footer is
            // credited only after the popup call returns.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(
                panelType,
                multiplier,
                prize
            ));
            await _jackpotPopupController.ShowPopupAsync(token);
            await _winAmountCalculatorController.AddAmountAsync(prize, 1000, token);
        }

        private async Task HandleAsSocialJackpot(Slot369FrameWinRewardDto winReward, CancellationToken token) {
            var jackpotId = _frameConfig.jackpotTypeToRewardMapping[winReward.type];
            var multiplier = 1;
            // Anticipation is switched off before the social jackpot win plays, earlier than
            // StopAnticipation would turn it off.
            _anticipationController.Disable();
            
            // The prize comes from the first social jackpot entry of the current spin model rather
            // than from a panel, and the multiplier stays 1.
            var socialJackpotWinItem = _modelProvider.Current.SocialJackpot.socialJackpots[0];
            var prize = socialJackpotWinItem.jackpotWin;
            await _socialJackpotController.PlayCurrentWinAsync(prize, token);
            
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(
                jackpotId,
                multiplier,
                prize
            ));
            await _jackpotPopupController.ShowPopupAsync(token);
            await _winAmountCalculatorController.AddAmountAsync(prize, 1000, token);
        }
        
        private long GetJackpotValue(int jackpotId)
        {
            // Reverse lookup that finds the mapping entry whose value is this id; if none matches,
            // FirstOrDefault yields a default pair, and its default key is what gets passed on.
            var namedJackpot = _typeToIdMappingConfig.TypeToIdMapping.FirstOrDefault(p => p.Value == jackpotId);
            return _panelDataProvider.GetDataForType(namedJackpot.Key).Amount;
        }
    }
}
