/*
 * Builds the named conditions that the rest of the slot queries to learn which state a spin
 * response is in, and registers them with a condition provider. Simple response checks (free
 * spins, re-spins, bonus, a count feature) are combined with And, Or and GetInverted into three
 * game states: regular base game, free spins game and regular re-spins. Each game mode from the
 * three injected mode holders is then gated by one of those states. The config and the response
 * provider are only captured here and are read later, when conditions are evaluated.
 */
#region Using Directives

using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Config.GoodFortune;
using TelmeRia.Slot.Slot.Slot280.GoodFortune;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;

#endregion

namespace TelmeRia.Slot.Slot.Slot280.Conditions
{
    internal class Slot280ConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlot280GoodFortuneConfig _goodFortuneConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        private readonly Slot280FreeSpinsModeHolder _freeSpinsModeHolder;
        private readonly Slot280ReSpinsModeHolder _reSpinsModeHolder;

        /// <summary>
        /// The count that COUNT_FEATURE must report for a response to be treated as a five-icons
        /// re-spin.
        /// </summary>
        private const int FiveIconsRespinsCount = 1;

        public Slot280ConditionRegistrar(
            ISlot280GoodFortuneConfig goodFortuneConfig,
            IResponseProvider<SpinResponse> responseProvider,
            Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder,
            Slot280ReSpinsModeHolder reSpinsModeHolder)
        {
            _goodFortuneConfig = goodFortuneConfig;
            _responseProvider = responseProvider;

            _baseGameModeHolder = baseGameModeHolder;
            _freeSpinsModeHolder = freeSpinsModeHolder;
            _reSpinsModeHolder = reSpinsModeHolder;
        }

        /// <summary>
        /// Everything is built and registered in one pass, so the combined conditions below reuse
        /// the same primitive instances.
        /// </summary>
        public void RegisterConditions(IConditionProvider provider)
        {
            var freeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var freeSpins = new IsFreeSpins<SpinResponse>();
            var freeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var reSpins = new IsReSpins<SpinResponse>();
            var reSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            var bonus = new IsBonus<SpinResponse>();

            var is5IconsRespinFeatureActive = new ResponseFuncCondition<SpinResponse>((current, previous) => Is5IconsRespin(current));
            var is5IconsRespinWasActive = new ResponseFuncCondition<SpinResponse>((current, previous) => Is5IconsRespin(previous));
            // True only on the spin where the feature stops. For example, if the previous response
            // has a count of 1 and the current one has no COUNT_FEATURE, the result is true.
            var is5IconsRespinFeatureEnd = new ResponseFuncCondition<SpinResponse>((current, previous) => !Is5IconsRespin(current) && Is5IconsRespin(previous));

            var freeSpinsOrFreeSpinsEnd = freeSpins.Or(freeSpinsEnd);
            // Re-spins or their end count as regular only when neither the current nor the
            // previous response is a five-icons re-spin. The first spin after that feature is
            // therefore still excluded.
            var regularReSpins = reSpins.Or(reSpinsEnd).And(is5IconsRespinFeatureActive.Or(is5IconsRespinWasActive).GetInverted());

            // Both of these exclude bonus and regular re-spins, so at most one of free spins game
            // and regular base game holds for a response.
            var freeSpinsGame = freeSpinsOrFreeSpinsEnd.And(regularReSpins.GetInverted()).And(bonus.GetInverted());
            var regularBaseGame = freeSpinsOrFreeSpinsEnd.GetInverted().And(regularReSpins.GetInverted()).And(bonus.GetInverted());

            // A GameStage of 0 never matches. Otherwise the zone feature's index must be one less
            // than the stage: stage 3 needs Index 2. A missing feature compares null with an int,
            // which gives false.
            var gameZoneIndex = new ResponseFuncCondition<SpinResponse>((c, p) => c.GameStage > 0 && c.GetGameZoneWinIndexFeature()?.Index == c.GameStage - 1);

            // The tutorial flag is read from the provider's current response, but it also requires
            // regular base game.
            provider.RegisterCondition("IsFirstTimeOpened", new FuncCondition(() => _responseProvider.Current.IsTutorialActive).And(regularBaseGame.ToWrappedShortCondition(_responseProvider)));

            provider.RegisterCondition("IsFrameAvailable", new FuncCondition(() => _responseProvider.Current.GameStage > 0).And(regularBaseGame.ToWrappedShortCondition(_responseProvider)));

            provider.RegisterCondition("IsBaseGame", regularBaseGame.ToResponseCondition());

            provider.RegisterCondition("IsSuperFreeSpinsStarted", freeSpinsStart.And(gameZoneIndex).ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("IsSuperFreeSpinsActive", gameZoneIndex.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("IsSuperFreeSpinsEnded", freeSpinsEnd.And(gameZoneIndex).ToWrappedShortCondition(_responseProvider));

            // Each mode is registered under its enum name and holds only when the holder's mode
            // matches and the response is in the matching game state.
            provider.RegisterCondition(Slot280GameMode.BaseGameMixedMode.ToString(), new Slot280SlotModeCondition(Slot280GameMode.BaseGameMixedMode, _baseGameModeHolder).And(regularBaseGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.BaseGameMode1.ToString(), new Slot280SlotModeCondition(Slot280GameMode.BaseGameMode1, _baseGameModeHolder).And(regularBaseGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.BaseGameMode2.ToString(), new Slot280SlotModeCondition(Slot280GameMode.BaseGameMode2, _baseGameModeHolder).And(regularBaseGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.BaseGameMode3.ToString(), new Slot280SlotModeCondition(Slot280GameMode.BaseGameMode3, _baseGameModeHolder).And(regularBaseGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.BaseGameMode4.ToString(), new Slot280SlotModeCondition(Slot280GameMode.BaseGameMode4, _baseGameModeHolder).And(regularBaseGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.FreeSpinsMode1.ToString(), new Slot280SlotModeCondition(Slot280GameMode.FreeSpinsMode1, _freeSpinsModeHolder).And(freeSpinsGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.FreeSpinsMode2.ToString(), new Slot280SlotModeCondition(Slot280GameMode.FreeSpinsMode2, _freeSpinsModeHolder).And(freeSpinsGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.FreeSpinsMode3.ToString(), new Slot280SlotModeCondition(Slot280GameMode.FreeSpinsMode3, _freeSpinsModeHolder).And(freeSpinsGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.FreeSpinsMode4.ToString(), new Slot280SlotModeCondition(Slot280GameMode.FreeSpinsMode4, _freeSpinsModeHolder).And(freeSpinsGame).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.ReSpinsMode1.ToString(), new Slot280SlotModeCondition(Slot280GameMode.ReSpinsMode1, _reSpinsModeHolder).And(regularReSpins).And(bonus.GetInverted()).ToResponseCondition());

            // ReSpinsMode2 and ReSpinsMode2GiantReel differ only in whether the response is inside
            // free spins or at their end.
            provider.RegisterCondition(Slot280GameMode.ReSpinsMode2.ToString(), new Slot280SlotModeCondition(Slot280GameMode.ReSpinsMode2, _reSpinsModeHolder).And(regularReSpins).And(freeSpinsOrFreeSpinsEnd.GetInverted()).And(bonus.GetInverted()).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.ReSpinsMode2GiantReel.ToString(), new Slot280SlotModeCondition(Slot280GameMode.ReSpinsMode2GiantReel, _reSpinsModeHolder).And(regularReSpins).And(freeSpinsOrFreeSpinsEnd).And(bonus.GetInverted()).ToResponseCondition());

            // The chain groups as (mode and regular re-spins) or bonus, so any bonus response
            // satisfies this condition whatever the holder's mode is.
            provider.RegisterCondition(Slot280GameMode.ReSpinsMode3.ToString(), new Slot280SlotModeCondition(Slot280GameMode.ReSpinsMode3, _reSpinsModeHolder).And(regularReSpins).Or(bonus).ToResponseCondition());

            provider.RegisterCondition(Slot280GameMode.ReSpinsMode4.ToString(), new Slot280SlotModeCondition(Slot280GameMode.ReSpinsMode4, _reSpinsModeHolder).And(regularReSpins).And(bonus.GetInverted()).ToResponseCondition());

            // Needs a previous response with free spins and a current count at least as high.
            // Previous 5 and current 7 is true, 5 and 5 is also true, and a null previous is
            // false.
            var isReTriggerFreeSpins = new ResponseFuncCondition<SpinResponse>((c, p) => p?.FreeSpins.Count > 0 && c.FreeSpins.Count >= p?.FreeSpins.Count);
            provider.RegisterCondition(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup, isReTriggerFreeSpins.WrapWithProvider(_responseProvider));

            //if we still have regular spins but no bonus, it means a player popap recovery state
            var isBonusRecoveryToEndReSpins = new ResponseFuncCondition<SpinResponse>((current, previous) => current.IsBonus == false && current.ReSpinCount == 0);
            // Registered as it is, without wrapping it with the response provider.
            provider.RegisterCondition("IsBonusRecoveryToEndReSpins", isBonusRecoveryToEndReSpins);

            provider.RegisterCondition("IsFreeSpins", freeSpinsGame.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("IsReSpinsEnd", reSpinsEnd);
            provider.RegisterCondition("IsFreeSpinsActive", freeSpins.ToWrappedShortCondition(_responseProvider));
            // Holds only when free spins and re-spins end on the same response.
            provider.RegisterCondition("IsFreeSpinsAndReSpinsEnd", freeSpinsEnd.And(reSpinsEnd).ToResponseCondition());
            provider.RegisterCondition("Is5IconsRespinFeatureActive", is5IconsRespinFeatureActive.ToWrappedShortCondition(_responseProvider));
            provider.RegisterCondition("Is5IconsRespinFeatureEnd", is5IconsRespinFeatureEnd.ToWrappedShortCondition(_responseProvider));

            // Receives the five-icons active and end conditions so that it can combine them with
            // the config.
            var isGoodFortune = new Slot280GoodFortuneCondition<SpinResponse>(_goodFortuneConfig, is5IconsRespinFeatureActive, is5IconsRespinFeatureEnd);
            provider.RegisterCondition("IsGoodFortune", isGoodFortune);

            // Unlike regular base game, this ignores bonus and the end flags for free spins and
            // re-spins.
            var regularSpins = freeSpins.GetInverted().And(reSpins.GetInverted());
            provider.RegisterCondition("IsRegularSpins", regularSpins.ToWrappedShortCondition(_responseProvider));

            // Needs a regular base game win above the bet times the line count, and not an extra
            // win. With a bet of 2 and 20 lines, the win must exceed 40. Reduce passes the current
            // response through and takes the previous response from the provider.
            var isRandomSoundPlay = regularBaseGame
                .AndFunc((c, p) => c.WinAmount > c.Bet.Value * c.LinesCount && !c.WinType.IsAnyExtraWin())
                .Reduce(
                    c => c,
                    c => _responseProvider.Previous);
            provider.RegisterCondition("RandomSoundPlay", isRandomSoundPlay);
        }

        private bool Is5IconsRespin(SpinResponse response)
        {
            // A null response gives false, and the feature's existence is checked before its count
            // is read.
            return response is not null && response.IsFeatureExists("COUNT_FEATURE") && response.GetCountFeature().count == FiveIconsRespinsCount;
        }
    }
}
