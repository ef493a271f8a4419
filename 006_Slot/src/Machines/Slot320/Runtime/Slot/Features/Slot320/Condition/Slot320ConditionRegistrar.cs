/*
 * Builds named conditions from the current and previous spin responses, jackpot data and the
 * feature bet manager, and registers them so other components can fetch them by name. Simple
 * conditions are combined with Or, And and inversion, and many are wrapped with the response
 * provider through ToWrappedShortCondition before registration. The feature bet component reads
 * "IsReSpinsStart", "IsReSpins" and "HasNextReSpinsSession" in its constructor, so registration
 * has to happen before that component is built. Mode id 2 in the super re-spin checks matches
 * SuperRespinGameMode.
 */
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot320.Jackpot;

namespace TelmeRia.Slot.Slot.Slot320.Condition
{
    public class Slot320ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Slot320JackpotDataProvider _jackpotDataProvider;

        private readonly IBetManagerProvider _betManagerProvider;

        public Slot320ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            Slot320JackpotDataProvider jackpotDataProvider, IBetManagerProvider betManagerProvider)
        {
            _responseProvider = responseProvider;
            _jackpotDataProvider = jackpotDataProvider;
            _betManagerProvider = betManagerProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            IsFreeSpins<SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
            IsFreeSpinsEnd<SpinResponse> isFreeEnd = new IsFreeSpinsEnd<SpinResponse>();
            IsReSpins<SpinResponse> isReSpinsStart = new IsReSpins<SpinResponse>();
            IsReSpinsEnd<SpinResponse> isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // previous?. makes this false when there is no previous response, because a lifted
            // comparison with null yields false.
            ResponseFuncCondition<SpinResponse> rsFreesInPrevious = new ResponseFuncCondition<SpinResponse>(
                (current, previous) => previous?.CurrentFreeSpins > 0);
            // Combined with the check above for the retrigger popup, this means the previous
            // response had free spins and a re-spin count of zero.
            ResponseFuncCondition<SpinResponse> rsSuperFreesInPrevious = new ResponseFuncCondition<SpinResponse>(
                (current, previous) => previous.ReSpinCount == 0);

            var reSpinsCondition = isReSpinsStart.Or(isReSpinsEnd);
            // The base game means neither free spins nor a re-spin start or end response.
            var baseGameCondition = isFreeSpins.GetInverted().And(reSpinsCondition.GetInverted());
            var customEndOfRsCondition = isReSpinsEnd.ToWrappedShortCondition(_responseProvider);

            // True when the current response yields a next re-spin mode id; IsSuperRs also reads
            // nextRespinModeId from this result.
            var rsNextSessionTrigger =
                new FuncCondition(() => _responseProvider.Current.GetNextReSpinModeId() != null);
            var rsTrigger =
                customEndOfRsCondition.Or(rsNextSessionTrigger);

            // The condition holds outside re-spins when the current win exceeds the feature bet
            // manager's total feature value and the win type has no extra win. For example, a
            // total of 50 with a win of 80 and no extra win gives true. Reduce passes the response
            // itself as current and the provider's previous response as previous. The cast
            // requires the bet manager to be a FeatureBetFeatureManager.
            var regularRandomWin =
                reSpinsCondition.GetInverted().AndFunc((current, previous) =>
                        ((FeatureBetFeatureManager)_betManagerProvider.BetManager).TotalFeatureValue < current.WinAmount &&
                        !current.WinType.IsAnyExtraWin())
                    .Reduce((SpinResponse response) => response, (SpinResponse response) => _responseProvider.Previous);

            //is In Base Game
            conditionProvider.RegisterCondition("IsInBaseGame",
                baseGameCondition.ToWrappedShortCondition(_responseProvider));

            //is In BaseGame (FG state)
            conditionProvider.RegisterCondition("IsBaseGameMode",
                baseGameCondition.Or(isFreeSpins));

            //Is In FreeSpins (FG state)
            conditionProvider.RegisterCondition("IsFreeSpinsMode", isFreeSpins);

            //Is In Respins (FG state)
            conditionProvider.RegisterCondition("IsReSpinsMode",
                reSpinsCondition.ToResponseCondition());

            //Has next respins session
            conditionProvider.RegisterCondition("HasNextReSpinsSession",
                rsNextSessionTrigger);

            //Custom end of respins
            conditionProvider.RegisterCondition("CustomEndOfRsCondition",
                rsTrigger);

            //Is End OF FreeSpins (FG state)
            conditionProvider.RegisterCondition("IsEndOfFreeSpins",
                isFreeEnd);

            //Is Jackpot WON
            conditionProvider.RegisterCondition("JackpotWon",
                new FuncCondition(() => _jackpotDataProvider.GetJackpotData() != null));

            //Is Super Respins
            conditionProvider.RegisterCondition("IsSuperRs",
                new FuncCondition(() => _responseProvider.Current.ReSpinModeId == 2 ||
                                        _responseProvider.Current.GetNextReSpinModeId()?.nextRespinModeId == 2));

            //Current respins is Super Respins
            conditionProvider.RegisterCondition("CurrentRsIsSuperRs",
                new FuncCondition(() => _responseProvider.Current.ReSpinModeId == 2));

            //Free SPins Won
            conditionProvider.RegisterCondition("FreeSpinsWon",
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                    previous.FreeSpins.Count < current.FreeSpins.Count).ToWrappedShortCondition(_responseProvider));
            //Is Respins end
            conditionProvider.RegisterCondition("IsReSpinsEnd",
                new IsReSpinsEnd<SpinResponse>().ToWrappedShortCondition(_responseProvider));

            //Is Respins start
            conditionProvider.RegisterCondition("IsReSpinsStart",
                new IsReSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider));

            conditionProvider.RegisterCondition("IsScatter",
                new IsScatter<SpinResponse>().ToWrappedShortCondition(_responseProvider));

            // This wraps the same IsReSpins instance used in the re-spin and base game
            // compositions, not the IsReSpinsStart type registered above.
            conditionProvider.RegisterCondition("IsReSpins",
                isReSpinsStart.ToWrappedShortCondition(_responseProvider));

            //res-pin pop up
            conditionProvider.RegisterCondition(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup, rsFreesInPrevious.And(rsSuperFreesInPrevious).ToWrappedShortCondition(_responseProvider));

            // Registered as is, with no wrapping, because Reduce already supplies both responses.
            conditionProvider.RegisterCondition("RandomSoundPlay", regularRandomWin);
        }
    }
}
