using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot384.Model;

namespace TelmeRia.Slot.Slot.Slot384.Conditions
{
    /// <summary>
    /// Slot 384's conditions: the regular, free spins, free spins mode selection (selectFreeSpinMode) and bonus game
    /// (playBonusGame) routes of the last answer (the start answer's, before the first spin), and the fast spins.
    /// </summary>
    public class Slot384ConditionRegistrar : IConditionRegistrar
    {
        private const string SpinRoute = "spin";
        private const string SelectFreeSpinModeRoute = "selectFreeSpinMode";
        private const string PlayBonusGameRoute = "playBonusGame";

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot384MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<Slot384MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot384ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot384MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot384MaasStartGameModel> maasStartGameResponseProvider,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _responseProvider = responseProvider;
            _maasResponseProvider = maasResponseProvider;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var freeSpinMode = new IsFreeSpins<SpinResponse>();

            conditionProvider.RegisterCondition("IsRegularSpins", new FuncCondition(() => IsNextRoute(SpinRoute)));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", new IsFreeSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpins", freeSpinMode.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("OnStartCondition",
                new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));

            // the free spins engines play the free spins to the last one (whose answer has none left, as 377's IsFreeSpinMode reads it)
            var freeSpinEngines = freeSpinMode.Or(new IsFreeSpinsEnd<SpinResponse>());
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsFreeSpinMode, freeSpinEngines.ToResponseCondition());
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsBaseGameMode, freeSpinEngines.GetInverted().ToResponseCondition());
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsAnyFreeSpin,
                new FuncCondition(() => _maasResponseProvider.Current?.IsAnyFreeSpins ?? _maasStartGameResponseProvider.Current?.IsAnyFreeSpins ?? false));
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsFreeSpinsSelection,
                new FuncCondition(() => IsNextRoute(SelectFreeSpinModeRoute)));
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsFreeSpinsSelectionRecovery,
                new FuncCondition(() => IsStartRoute(SelectFreeSpinModeRoute)));
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsBonusGame,
                new FuncCondition(() => IsNextRoute(PlayBonusGameRoute)));
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsBonusGameRecovery,
                new FuncCondition(() => IsStartRoute(PlayBonusGameRoute)));
            conditionProvider.RegisterCondition(Slot384ConditionConstants.IsFastSpins,
                new FuncCondition(() => _fastSpinDataProvider.IsFastSpinFeatureEnabled));
        }

        /// <summary>The last answer's next route (the start answer's before the first spin) is the given one.</summary>
        private bool IsNextRoute(string route)
        {
            return _maasResponseProvider.Current != null
                ? _maasResponseProvider.Current.NextRoute == route
                : IsStartRoute(route);
        }

        /// <summary>No spin was answered yet, and the start answer's next route is the given one (a recovery).</summary>
        private bool IsStartRoute(string route)
        {
            return _maasResponseProvider.Current == null && _maasStartGameResponseProvider.Current?.NextRoute == route;
        }
    }
}
