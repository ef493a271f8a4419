/*
 * Turns a spin answer into the slot's spin response: ConvertObject runs the nested spin result
 * through Convert, then adds the answer-level win type, rate status and user info. Convert is
 * public and static, so other providers can read a spin result with it, and each private helper
 * maps one nested item. Missing lists become empty lists, missing nested objects become defaults,
 * and the reels and the icon and position lists are copied rather than shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.ReelNetAPI.Providers
{
    /// <summary>
    /// Reads the server's spin answer (<see cref="SpinGameResponse"/> and its <see cref="SpinResult"/>) into the
    /// <see cref="SpinResponse"/> the slot plays: the reels, the win lines, the bet, free spins, respins, scatter and
    /// bonus, the features and the progressives. A slot that changes the response derives and overrides ConvertObject.
    /// </summary>
    public class SpinResponseProvider : IProvider<SpinGameResponse, SpinResponse>
    {
        public virtual SpinResponse ConvertObject(SpinGameResponse obj)
        {
            // A null spin result still yields a response with default values, and the win type and
            // user info below are set on it all the same.
            var response = Convert(obj.spinResult);
            response.WinType = ParseWinType(obj.winType);
            // Without rate status text, RateStatusEnum keeps the value a new response starts with.
            if (!string.IsNullOrEmpty(obj.rateStatus))
            {
                response.RateStatusEnum = (int)obj.RateStatusEnum;
            }
            response.UserInfo = ConvertUserInfo(obj);
            return response;
        }

        /// <summary>Reads one spin result (of a spin, or the last spin of a start game answer).</summary>
        public static SpinResponse Convert(SpinResult source)
        {
            var response = new SpinResponse();
            if (source == null)
            {
                return response;
            }

            response.ViewReels = CopyReels(source.viewReels);
            response.WinLines = source.winLines?.Select(ConvertLine).ToList() ?? new List<Line>();
            response.WinAmount = source.winAmount;
            response.CollapsingWinAmount = source.collapsingWinAmount;
            response.FreeSpinsMinimalWin = source.freeSpinsMinimalWin;
            response.Bet = ConvertBet(source.bet);
            response.LinesCount = source.linesCount;
            // BetMultiplier stays null when the result carries no bet multiplier object.
            response.BetMultiplier = source.betMultiplier?.value;
            response.AverageBet = source.averageBet;

            // IsBegin is true only when free spins remain and their count still equals the total:
            // 10 of 10 gives true, 9 of 10 false, and 0 of 0 false.
            response.FreeSpins = new FreeSpin
            {
                Count = source.freeSpins,
                IsBegin = source.freeSpins > 0 && source.freeSpins == source.totalFreeSpins
            };
            response.CurrentFreeSpins = source.freeSpins;
            response.TotalFreeSpins = source.totalFreeSpins;
            response.NewFreeSpinsCount = source.newFreeSpinsCount;
            response.FreeSpinsAmount = source.freeSpinsAmount;
            response.freeSpinModeId = source.freeSpinModeId;
            response.miniGameId = source.minigameId;
            response.IncreasingFreeSpinMultiplier = source.increasingFreeSpinMultiplier;
            response.FreeSpinsMultiplier = source.freeSpinsMultiplier;
            response.RandomEventMultiplier = source.randomEventMultiplier;
            response.BrokenTilesPosition = source.brokenTilesPosition;

            response.ReSpinCount = source.reSpinCount;
            response.TotalReSpins = source.totalReSpins;
            response.ReSpinModeId = source.reSpinModeId;

            response.IsScatter = source.scatter;
            response.ScatterType = source.scatterType;
            // Choose and BonusRoom both take the chosen bonus room.
            response.Choose = source.bonusChoosenRoom;
            response.IsBonus = source.bonus;
            response.BonusRoom = source.bonusChoosenRoom;
            response.IsCollapsing = source.collapsing;
            response.IsTutorialActive = source.tutorialActive;
            response.ProceedEvaluation = source.proceedEvaluation;
            response.PowerSpin = source.PowerSpin;

            response.GameStage = source.gameStage;
            response.ActiveGameZones = source.activeGameZones;
            response.Features = source.features?.Select(ConvertFeature).ToList() ?? new List<Core.ReelNetAPI.Model.FeatureMessage>();
            // Progressive states are the source's own list, not a copy; only a missing list is
            // replaced by a new empty one.
            response.ProgressiveStates = source.progressiveStates ?? new List<ProgressiveState>();
            response.SuperStacks = source.superStacks?.Select(ConvertSuperStack).ToList() ?? new List<Core.ReelNetAPI.Model.SuperStack>();
            response.PreviousCollapsedIcons = source.previousCollapsedIcons;
            return response;
        }

        /// <summary>
        /// Null or empty text gives None; otherwise the name is matched case-insensitively, then
        /// once more with underscores removed, so "big_win" would match a member named BigWin if
        /// there is one, and no match gives None. Enum.TryParse also accepts a numeric string as
        /// that number's value.
        /// </summary>
        public static ExtraWinType ParseWinType(string winType)
        {
            if (string.IsNullOrEmpty(winType))
            {
                return ExtraWinType.None;
            }

            ExtraWinType result;
            if (Enum.TryParse(winType, true, out result) || Enum.TryParse(winType.Replace("_", string.Empty), true, out result))
            {
                return result;
            }
            return ExtraWinType.None;
        }

        private static List<List<int>> CopyReels(List<List<int>> reels)
        {
            // A null reel becomes an empty list at the same position, so reel indexes keep their
            // places; null reels give an empty outer list.
            return reels?.Select(reel => reel == null ? new List<int>() : new List<int>(reel)).ToList() ?? new List<List<int>>();
        }

        /// <summary>
        /// Line ids are passed on as given; null icons become an empty list.
        /// </summary>
        private static Line ConvertLine(WinLineResult line)
        {
            return new Line
            {
                LineIndex = line.lineId,
                IconsIndexes = line.icons != null ? new List<int>(line.icons) : new List<int>(),
                WinAmount = line.winAmount,
                IsScatter = line.scatter,
                IsBonus = line.bonus,
                IsJackpot = line.jackpot,
                FreeSpinsCount = line.freeSpinsCount
            };
        }

        /// <summary>
        /// A missing bet gives a Bet with default values instead of null.
        /// </summary>
        private static Bet ConvertBet(GameFeature bet)
        {
            if (bet == null)
            {
                return new Bet();
            }

            return new Bet
            {
                Id = bet.id,
                Value = bet.value,
                BetType = bet.type
            };
        }

        private static Core.ReelNetAPI.Model.SuperStack ConvertSuperStack(Slots.Common.API.Model.Machine.SuperStack stack)
        {
            return new Core.ReelNetAPI.Model.SuperStack
            {
                WinIcon = stack.leadIconId,
                IconPositions = stack.positions != null ? new List<int>(stack.positions) : new List<int>(),
                Multiplier = stack.multiplier
            };
        }

        /// <summary>
        /// Any of the status, level or rewards objects may be missing, and its fields then read 0
        /// or false, while ExperienceMultiplier comes straight from the answer.
        /// </summary>
        private static UserInfoModel ConvertUserInfo(SpinGameResponse obj)
        {
            return new UserInfoModel
            {
                BalanceInCoins = obj.userStatus?.balanceInCoins ?? 0,
                Experience = obj.userStatus?.experience ?? 0,
                ExperienceMultiplier = obj.experienceMultiplier,
                Level = obj.userLevel?.level ?? 0,
                LevelUp = obj.userLevel?.levelUp ?? false,
                LevelUpRewards = obj.rewards?.rewardCointAmount ?? 0,
                NextLevelReward = obj.userLevel?.nextLevelReward ?? 0,
                NextLevelExperience = obj.userLevel?.nextLevelExperience ?? 0,
                PrevLevelExperience = obj.userLevel?.prevLevelExperience ?? 0
            };
        }

        /// <summary>
        /// Feature values are copied into a new list of objects; a null list gives an empty one.
        /// </summary>
        private static Core.ReelNetAPI.Model.FeatureMessage ConvertFeature(Slots.Common.API.Model.Machine.FeatureMessage feature)
        {
            return new Core.ReelNetAPI.Model.FeatureMessage
            {
                TriggerType = feature.triggerType,
                TriggerId = feature.triggerId,
                Values = feature.values != null ? new List<object>(feature.values) : new List<object>()
            };
        }
    }
}
