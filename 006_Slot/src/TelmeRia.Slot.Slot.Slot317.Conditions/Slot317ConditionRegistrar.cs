/*
 * Registers named spin-mode conditions that other code looks up by string. It builds free-spin and
 * re-spin predicates, combines them into mutually exclusive base, free-spin and re-spin modes, and
 * derives conditions for re-triggers, the bonus reel and a random win sound. Several conditions
 * read the current or previous response from the response provider instead of their arguments.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot317.Conditions
{
    internal class Slot317ConditionRegistrar : IConditionRegistrar
    {
        private readonly IList<int> _stickyIconsIds;
        private readonly IList<int> _stickyJackpotIconsIds;
        private readonly Slot317BonusReelConfig _bonusReelConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot317ConditionRegistrar(
            IList<int> stickyIconsIds,
            IList<int> stickyJackpotIconsIds,
            Slot317BonusReelConfig bonusReelConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _stickyIconsIds = stickyIconsIds;
            _stickyJackpotIconsIds = stickyJackpotIconsIds;
            _bonusReelConfig = bonusReelConfig;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var freeSpinsCondition = new IsFreeSpins<SpinResponse>();
            var endFreeSpinsCondition = new IsFreeSpinsEnd<SpinResponse>();

            var reSpinsCondition = new IsReSpins<SpinResponse>();
            var startRespinsCondition = new IsReSpinsStart<SpinResponse>();
            var endReSpinsCondition = new IsReSpinsEnd<SpinResponse>();

            // This is true only before any spin response exists while the start-game response
            // still has re-spins pending, which covers re-spins resumed at game start.
            var reTriggerCondition = new ResponseFuncCondition<SpinResponse>(
                (c, p) => _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0
            );

            // The free-spin and re-spin groups each include the final spin of their mode.
            // Free-spin-only mode excludes re-spins, and base mode excludes both groups.
            var freeSpinsConditions = freeSpinsCondition.Or(endFreeSpinsCondition);
            var reSpinsConditions = reSpinsCondition.Or(endReSpinsCondition);
            var freeSpinsOnlyConditions = freeSpinsConditions.And(reSpinsConditions.GetInverted());
            var baseGameCondition = freeSpinsConditions.GetInverted().And(reSpinsConditions.GetInverted());

            // Walking icons run in every mode except re-spins and their final spin.
            var walkingIconsCondition = reSpinsConditions.GetInverted();

            // This adds re-spin starts and resumed re-spins to the re-spin group, so "IsAnyRs"
            // covers every stage of re-spins.
            var anyReSpinsCondition = reSpinsCondition
                .Or(reTriggerCondition)
                .Or(startRespinsCondition)
                .Or(endReSpinsCondition)
                .ToResponseCondition();

            provider.RegisterCondition("IsBaseGameMode", baseGameCondition.ToResponseCondition());
            provider.RegisterCondition("IsFreeSpinsMode", freeSpinsOnlyConditions.ToResponseCondition());
            provider.RegisterCondition("IsReSpinsMode", reSpinsConditions.ToResponseCondition());
            provider.RegisterCondition("IsFreeSpinsActive", freeSpinsCondition.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("IsFreeSpins", freeSpinsOnlyConditions.ToWrappedShortCondition(_responseProvider));

            provider.RegisterCondition("IsWalkingIcons", walkingIconsCondition.ToResponseCondition());
            provider.RegisterCondition("IsAnyRs", anyReSpinsCondition.ToWrappedShortCondition(_responseProvider));

            // This needs a previous response with free spins and a current count that has not
            // dropped. For example, 5 then 5 or 5 then 8 gives true, and 5 then 4 gives false.
            // With no previous response, the null count compares as false.
            var reTriggerCond = new ResponseFuncCondition<SpinResponse>(
                (c, p) => p?.FreeSpins.Count > 0 && c.FreeSpins.Count >= p?.FreeSpins.Count
            );
            
            provider.RegisterCondition("IsFreeSpinsReTriggerActive", reTriggerCond);
            provider.RegisterCondition("IsFreeSpinsAndReSpinsEnd", endFreeSpinsCondition.And(endReSpinsCondition).ToResponseCondition());

            // Unlike base mode, this leaves out only active free spins and re-spins, not their
            // final spins.
            provider.RegisterCondition("IsRegularSpins", freeSpinsCondition.GetInverted().And(reSpinsCondition.GetInverted()).ToWrappedShortCondition(_responseProvider));

            // Regular and jackpot sticky icon ids are merged once here and captured by the
            // bonus-reel check below.
            var stickyIconsIds = _stickyIconsIds.Concat(_stickyJackpotIconsIds).ToList();

            // The match must be exact. With IconsCountToWin 6, five or seven sticky icons on the
            // view reels both give false.
            var isBonusReelActive = new ResponseFuncCondition<SpinResponse>(
                (c, p) => c.ViewReels.Find(stickyIconsIds).Count() == _bonusReelConfig.IconsCountToWin);

            provider.RegisterCondition("IsBonusReelActive", isBonusReelActive.ToWrappedShortCondition(_responseProvider));

            // The win must exceed the bet times the line count, for example more than 40 for a bet
            // of 2 on 20 lines, and must not be an extra-win type. The two selectors pass the
            // current response through and take the previous one from the response provider.
            var randomSoundPlayCondition = baseGameCondition
                .AndFunc((c, p) =>
                    c.WinAmount > c.Bet.Value * c.LinesCount
                    && !ExtraWinHelper.IsAnyExtraWin(c.WinType))
                .Reduce<SpinResponse, SpinResponse>(
                    c => c,
                    c => _responseProvider.Previous);

            provider.RegisterCondition("RandomSoundPlay", randomSoundPlayCondition);
        }
    }
}
