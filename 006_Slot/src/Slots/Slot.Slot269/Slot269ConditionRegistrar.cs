/*
 * Registers the named conditions the Slot269 game flow checks, built over the current and previous
 * spin responses, the start-game response and the bet manager. The FuncCondition lambdas read
 * their sources each time they are evaluated, so a single registration keeps following later
 * spins. Respin state is judged across two responses: a respin counts as running if the previous
 * response had a nonzero respin count or the current one has a positive count.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot269
{
    internal class Slot269ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameProvider;
        private readonly Slot269BetManager _betManager;

        public Slot269ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameProvider, Slot269BetManager betManager)
        {
            _responseProvider = responseProvider;
            _startGameProvider = startGameProvider;
            _betManager = betManager;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isOnFreeSpin = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
            // Reads free spins from the start-game response, so it reflects the state when the
            // game opened and not the latest spin.
            var startCondition =
                new FuncCondition(() => _startGameProvider.Response.SpinResponse.FreeSpins.Count > 0);
            
            var isOnReSpin = new FuncCondition(() => _responseProvider.Current.ReSpinCount > 0);
            var isFreeSpins = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count > 0);
            var isRespinEnd = new FuncCondition(() => IsRespinEnd());
            var isRespin = new FuncCondition(() => IsRespin());

            provider.RegisterCondition("IsReSpins", isRespin);
            provider.RegisterCondition("IsReSpinsEnd", isRespinEnd);
            provider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            // Registered with the count-based check; the wrapped IsFreeSpins condition is used
            // only inside IsRegularSpins.
            provider.RegisterCondition("IsOnFreeSpins", isFreeSpins);
            provider.RegisterCondition("IsOnReSpins", isOnReSpin);
            provider.RegisterCondition("OnStartCondition", startCondition);
            // The inverse of a composite built from the wrapped free-spin condition and the
            // two-response respin check.
            provider.RegisterCondition("IsRegularSpins", new CompositeCondition(true, isOnFreeSpin, isRespin).GetInverted());
            provider.RegisterCondition("GoodFortune", new FuncCondition(IsGoodFortune));
            var isDefaultFeatureBet = new FuncCondition(() => _betManager.IsDefaultFeatureBet);
            provider.RegisterCondition("IsDefaultFeatureBet", isDefaultFeatureBet);
        }

        /// <summary>
        /// True on the first response after respins stop; for example, a previous ReSpinCount of 2
        /// and a current one of 0. IsRespin is also still true for that response.
        /// </summary>
        private bool IsRespinEnd()
        {
            return _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0
                && _responseProvider.Current != null && _responseProvider.Current.ReSpinCount == 0;
        }

        private bool IsRespin()
        {
            return (_responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0)
                || (_responseProvider.Current != null && _responseProvider.Current.ReSpinCount > 0);
        }

        /// <summary>
        /// Falls back to the start-game spin when there is no previous response. Returns false
        /// whenever the previous spin had respins. Otherwise it is true if total free spins grew
        /// (for example from 10 to 13), if respins began, or if the win type counts as an extra
        /// win.
        /// </summary>
        private bool IsGoodFortune()
        {
            var previous = _responseProvider.Previous ?? _startGameProvider.Response.SpinResponse;
            if (previous.ReSpinCount != 0) return false;
            if (_responseProvider.Current.TotalFreeSpins > previous.TotalFreeSpins) return true;
            if (_responseProvider.Current.ReSpinCount > 0) return true;
            if (ExtraWinHelper.IsAnyExtraWin(_responseProvider.Current.WinType)) return true;
            return false;
        }
    }
}
