/*
 * Builds the game's named conditions and registers them with a condition provider, so other
 * components fetch them by string key. Most conditions read the current spin response from the
 * response provider, some fall back to the start-game response, and the regular/free split also
 * checks the autospin flag in the slot state. Registration order matters: "IsAverageBet" is built
 * by fetching "IsSuperFreeSpinsMode", "IsLastFreeSpins" and "IsAnyFreeSpins" from the same
 * provider, so those three must be registered first.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot307
{
    internal class Slot307ConditionRegistrar : IConditionRegistrar
    {
        private readonly IActivityFreeSpinsDetector _activityFreeSpinsDetector;
        private readonly FeatureBetFeatureManager _betManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISlotStateProvider _stateProvider;

        public Slot307ConditionRegistrar(
            IActivityFreeSpinsDetector activityFreeSpinsDetector,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> responseProvider,
            ISlotStateProvider stateProvider,
            FeatureBetFeatureManager betManager
        )
        {
            _activityFreeSpinsDetector = activityFreeSpinsDetector;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _stateProvider = stateProvider;
            _betManager = betManager;
        }

        /// <summary>
        /// A spin counts as regular only when all three checks fail: the wrapped free-spins
        /// condition, the autospin flag, and a non-empty free-spins list in the current response.
        /// </summary>
        private bool IsRegularSpin(ICondition fsCondition)
        {
            var isFreeSpins = fsCondition.IsSatisfied();
            var isAutospins = _stateProvider.IsAutospins;
            // The current response must exist here, because its FreeSpins list is read without a
            // null check.
            var isFreeSpinFromResponse = _responseProvider.Current.FreeSpins.Count > 0;
            return !isFreeSpins && !isAutospins && !isFreeSpinFromResponse;
        }

        private bool IsMiniGame(SpinResponse spinResponse) =>
            spinResponse.ScatterType == "MINI_GAME" && spinResponse.IsScatter;

        /// <summary>
        /// This is the same mini-game test as IsMiniGame, but it also rejects any response whose
        /// win type counts as an extra win.
        /// </summary>
        private bool IsMiniGameWithoutBigWin(SpinResponse spinResponse) =>
            spinResponse.ScatterType == "MINI_GAME" && spinResponse.IsScatter &&
            !spinResponse.WinType.IsAnyExtraWin();

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>()
                .WrapWithProvider(_responseProvider);

            // Lazy delays reading the start-game response until a condition first needs it, then
            // reuses that same response on every later evaluation.
            var startResponse = new System.Lazy<SpinResponse>(() => _startGameResponseProvider.Response.SpinResponse);

            conditionProvider.RegisterCondition("OnStartCondition",
                new FuncCondition(() => startResponse.Value.FreeSpins.Count > 0 || IsMiniGame(startResponse.Value)));

            // The two conditions are exact opposites, so during autospins "IsFreeSpins" is
            // satisfied even when no free spins are running.
            conditionProvider.RegisterCondition("IsRegularSpins", new FuncCondition(() => IsRegularSpin(isFreeSpins)));
            conditionProvider.RegisterCondition("IsFreeSpins", new FuncCondition(() => !IsRegularSpin(isFreeSpins)));

            var isMiniGameCondition = new ResponseFuncCondition<SpinResponse>((c, p) => IsMiniGame(c));
            conditionProvider.RegisterCondition("IsMiniGame", isMiniGameCondition);

            var miniGameWithoutBigWinCondition = new ResponseFuncCondition<SpinResponse>((c, p) => IsMiniGameWithoutBigWin(c));
            conditionProvider.RegisterCondition("IsMiniGameWithoutBigWin", miniGameWithoutBigWinCondition);

            conditionProvider.RegisterCondition("IsMiniGameWithProvider",
                isMiniGameCondition.WrapWithProvider((_responseProvider)));

            conditionProvider.RegisterCondition("IsSuperFreeSpins", new ResponseFuncCondition<SpinResponse>((c, p) =>
                    c.ScatterType == "MINI_GAME" && c.FreeSpins.Count > 0 && c.IsScatter)
                .WrapWithProvider(_responseProvider));

            // With no current response, the start response's mode id must be above 1; otherwise
            // the current response's mode id must be above -1.
            conditionProvider.RegisterCondition("IsSuperFreeSpinsMode",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                        c == null ? startResponse.Value.freeSpinModeId > 1 : c.freeSpinModeId > -1)
                    .WrapWithProvider(_responseProvider));

            conditionProvider.RegisterCondition("IsAnyFreeSpins", isFreeSpins);

            // A jackpot win needs a previous response, a non-empty checkpoint list and positive
            // progress; a null checkpoint list fails the `?.Count > 0` test and returns false.
            conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state =>
            {
                if (_responseProvider.Previous != null)
                {
                    if (state.checkpoints?.Count > 0)
                    {
                        return state.currentProgress > 0;
                    }
                }

                return false;
            }));

            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));

            conditionProvider.RegisterCondition("IsLastFreeSpins",
                new ResponseFuncCondition<SpinResponse>((c, p) => _activityFreeSpinsDetector.IsLastFreeSpin(c, p))
                    .WrapWithProvider(_responseProvider));

            // The win must exceed twice the total feature value and must not be an extra win; for
            // example, a value of 50 passes with a win of 101 but not with 100.
            conditionProvider.RegisterCondition("RandomSoundPlay",
                new FuncCondition<SpinResponse>(r =>
                    _betManager.TotalFeatureValue * 2 < r.WinAmount && r.WinType.IsAnyExtraWin() == false));

            // The conditions are satisfied together in super free-spins mode, on any free spin
            // except the last one.
            conditionProvider.RegisterCondition("IsAverageBet",
                conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode")
                    .And(conditionProvider.GetCondition<ICondition>("IsLastFreeSpins")
                        .GetInverted())
                    .And(conditionProvider.GetCondition<ICondition>("IsAnyFreeSpins")));
        }
    }
}
